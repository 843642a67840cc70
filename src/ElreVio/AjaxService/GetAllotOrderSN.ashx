<%@ WebHandler Language="C#" Class="ElreVio.AjaxService.GetAllotOrderSN" %>

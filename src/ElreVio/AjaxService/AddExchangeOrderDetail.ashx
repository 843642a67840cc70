<%@ WebHandler Language="C#" Class="ElreVio.AjaxService.AddExchangeOrderDetail" %>

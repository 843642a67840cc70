<%@ WebHandler Language="C#" Class="ElreVio.AjaxService.IsTrue" %>

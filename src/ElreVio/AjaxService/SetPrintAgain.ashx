<%@ WebHandler Language="C#" Class="ElreVio.AjaxService.SetPrintAgain" %>

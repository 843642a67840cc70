<%@ WebHandler Language="C#" Class="ElreVio.AjaxService.UpdateOrderDetailItem" %>

<%@ Page Language="C#" %>
<%-- Posts the signed refund (the fields of the submit page and its ChkValue) to the ChinaPay refund gateway --%>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>提交退款</title></head>
<body onload="document.forms[0].submit()">
    <form method="post" action="<%= System.Configuration.ConfigurationManager.AppSettings["ChinaPayRefundUrl"] %>">
        <input type="hidden" name="MerID" value="<%= Server.HtmlEncode(Request.Form["MerId"] ?? "") %>" />
        <input type="hidden" name="TransDate" value="<%= Server.HtmlEncode(Request.Form["TransDate"] ?? "") %>" />
        <input type="hidden" name="TransType" value="<%= Server.HtmlEncode(Request.Form["TransType"] ?? "") %>" />
        <input type="hidden" name="OrderId" value="<%= Server.HtmlEncode(Request.Form["OrderId"] ?? "") %>" />
        <input type="hidden" name="RefundAmount" value="<%= Server.HtmlEncode(Request.Form["RefundAmount"] ?? "") %>" />
        <input type="hidden" name="Version" value="<%= Server.HtmlEncode(Request.Form["Version"] ?? "") %>" />
        <input type="hidden" name="ReturnURL" value="<%= Server.HtmlEncode(Request.Form["ReturnURL"] ?? "") %>" />
        <input type="hidden" name="Priv1" value="<%= Server.HtmlEncode(Request.Form["Priv1"] ?? "") %>" />
        <input type="hidden" name="ChkValue" value="<%= Server.HtmlEncode(Request.QueryString["ChkValue"] ?? "") %>" />
        <input type="submit" value="提交到银联" />
    </form>
</body>
</html>

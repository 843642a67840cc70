<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="netpayclient_refund_back.aspx.cs" Inherits="ElreVio.WebForm.netpayclient_refund_back" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>退款结果</title></head>
<body>
    <form id="form1" runat="server">
        <h2>退款结果</h2>
        <p>订单号: <%= Server.HtmlEncode(Request["OrderId"] ?? "") %> 状态: <%= Server.HtmlEncode(Request["Status"] ?? "") %></p>
    </form>
</body>
</html>

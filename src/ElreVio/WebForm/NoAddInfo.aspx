<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NoAddInfo.aspx.cs" Inherits="ElreVio.WebForm.NoAddInfo" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>退款申请</title></head>
<body>
    <form id="Form1" runat="server">
        <h2>退款申请</h2>
        <p>订单号 <asp:TextBox ID="OrderId" runat="server" /></p>
        <p>退款金额 <asp:TextBox ID="RefundAmount" runat="server" /> （元，如 12.50）</p>
        <p>交易日期 <asp:TextBox ID="TransDate" runat="server" /> （如 20121210）</p>
        <p><asp:Button ID="refund_sub" runat="server" Text="提交" OnClick="refund_sub_Click" /></p>
    </form>
</body>
</html>

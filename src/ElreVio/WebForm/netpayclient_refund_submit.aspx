<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="nonetpayclient_refund_submit.aspx.cs" Inherits="ElreVio.WebForm.nonetpayclient_refund_submit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>提交退款</title></head>
<body>
    <form id="myform" runat="server">
        <h2>提交退款</h2>
        <p>商户号 <asp:TextBox ID="MerId" runat="server" Text="808080000004811" /></p>
        <p>交易类型 <asp:TextBox ID="TransType" runat="server" Text="0002" /></p>
        <p>订单号 <asp:TextBox ID="OrderId" runat="server" /></p>
        <p>退款金额（分） <asp:TextBox ID="RefundAmount" runat="server" /></p>
        <p>交易日期 <asp:TextBox ID="TransDate" runat="server" /></p>
        <p>版本 <asp:TextBox ID="Version" runat="server" Text="20070129" /></p>
        <p>返回地址 <asp:TextBox ID="ReturnURL" runat="server" Text="http://127.0.0.1:8080/WebForm/netpayclient_refund_back.aspx" /></p>
        <p>备注 <asp:TextBox ID="Priv1" runat="server" /></p>
        <p><asp:Button ID="refund_sub" runat="server" Text="提交退款" OnClick="refund_sub_Click" /></p>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderDataIni.aspx.cs" Inherits="ElreVio.OrderDataIni" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>订单数据初始化</title></head>
<body>
    <form id="form1" runat="server">
        <h2>订单数据初始化</h2>
        <p>订单号 <asp:TextBox ID="TextBox1" runat="server" /></p>
        <p><asp:Button ID="Button1" runat="server" Text="导入全部订单" OnClick="Button1_Click" /></p>
        <p><asp:Button ID="Button2" runat="server" Text="导入此订单号之后的订单" OnClick="Button2_Click" /></p>
        <p><asp:Button ID="Button3" runat="server" Text="补充缺少的商品和赠品" OnClick="Button3_Click" /></p>
        <p><asp:Button ID="Button4" runat="server" Text="订单置为配货完成" OnClick="Button4_Click" /></p>
        <p><asp:Button ID="Button5" runat="server" Text="配货中订单明细复制到临时表" OnClick="Button5_Click" /></p>
        <p><asp:Button ID="Button6" runat="server" Text="重新导入快递中订单" OnClick="Button6_Click" /></p>
        <p><asp:Button ID="Button7" runat="server" Text="盘点此订单" OnClick="Button7_Click" /></p>
    </form>
</body>
</html>

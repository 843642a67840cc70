<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SpecialSpeciaDetails.aspx.cs" Inherits="WebApplication1.SpecialSpeciaDetails" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>特价商品</title></head>
<body>
    <form id="form1" runat="server">
        <h2>特价商品</h2>
        <p>商品编号 <input type="text" id="txtGoodsSN" runat="server" /></p>
        <p>特价 <input type="text" id="txtPrice" runat="server" /></p>
        <p>开始时间 <input type="text" id="txtStartTime" runat="server" /></p>
        <p>结束时间 <input type="text" id="txtEndTime" runat="server" /></p>
        <p>限量 <input type="text" id="txtMaxCount" runat="server" /></p>
        <p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <a href="SpecialSpecial.aspx">返回</a></p>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VerticalReductionDetails.aspx.cs" Inherits="WebApplication1.VerticalReductionDetails" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>纵向优惠</title></head>
<body>
    <form id="form1" runat="server">
        <h2>纵向优惠</h2>
        <p>商品编号 <input type="text" id="txtGoodsSN" runat="server" /></p>
        <p>满金额 <input type="text" id="txtMeetPrice" runat="server" /></p>
        <p>满件数 <input type="text" id="txtMeetCount" runat="server" /></p>
        <p>优惠金额 <input type="text" id="txtReductionPrice" runat="server" /></p>
        <p>开始时间 <input type="text" id="txtStartTime" runat="server" /></p>
        <p>结束时间 <input type="text" id="txtEndTime" runat="server" /></p>
        <p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <a href="VerticalReduction.aspx">返回</a></p>
    </form>
</body>
</html>

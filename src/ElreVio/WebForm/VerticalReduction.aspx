<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VerticalReduction.aspx.cs" Inherits="WebApplication1.VerticalReduction" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>纵向优惠</title></head>
<body>
    <form id="form1" runat="server">
        <h2>纵向优惠</h2>
        <p><a href="VerticalReductionDetails.aspx">添加纵向优惠</a></p>
        <asp:GridView ID="GridView1" runat="server">
            <Columns>
                <asp:HyperLinkField Text="修改" DataNavigateUrlFields="ID" DataNavigateUrlFormatString="VerticalReductionDetails.aspx?id={0}" />
                <asp:HyperLinkField Text="删除" DataNavigateUrlFields="ID" DataNavigateUrlFormatString="VerticalReduction.aspx?id={0}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SpecialSpecial.aspx.cs" Inherits="WebApplication1.SpecialSpecial" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>特价商品</title></head>
<body>
    <form id="form1" runat="server">
        <h2>特价商品</h2>
        <p><a href="SpecialSpeciaDetails.aspx">添加特价</a></p>
        <asp:GridView ID="GridView1" runat="server">
            <Columns>
                <asp:HyperLinkField Text="修改" DataNavigateUrlFields="ID" DataNavigateUrlFormatString="SpecialSpeciaDetails.aspx?id={0}" />
                <asp:HyperLinkField Text="删除" DataNavigateUrlFields="ID" DataNavigateUrlFormatString="SpecialSpecial.aspx?id={0}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>

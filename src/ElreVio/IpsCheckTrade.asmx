<%@ WebService Language="C#" Class="Stubs.IpsCheckTrade" %>

<%@ WebService Language="C#" Class="ElreVio.Allo" %>

<%@ Application Codebehind="Global.asax.cs" Inherits="ElreVio.MvcApplication" Language="C#" %>

<%@ Application Codebehind="Global.asax.cs" Inherits="final.MvcApplication" Language="C#" %>

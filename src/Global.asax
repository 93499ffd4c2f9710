<%@ Application Codebehind="Global.asax.cs" Inherits="project_ead.MvcApplication" Language="C#" %>

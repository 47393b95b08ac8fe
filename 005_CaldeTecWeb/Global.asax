<%@ Application Codebehind="Global.asax.cs" Inherits="CaldeTec.Web.MvcApplication" Language="C#" %>

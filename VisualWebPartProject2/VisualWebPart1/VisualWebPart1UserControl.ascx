<%@ Control Language="C#" AutoEventWireup="true" Inherits="VisualWebPartProject2.VisualWebPart1.VisualWebPart1UserControl, VisualWebPartProject2" %>
<%@ Register TagPrefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<SharePoint:CssRegistration ID="metro_css" Name="/_layouts/15/yammer4sharepoint/css/metro.css" runat="server" />
<SharePoint:CssRegistration ID="yamsearch_css" Name="/_layouts/15/yammer4sharepoint/css/yamsearch.css" runat="server" />

<%@ Control Language="C#" AutoEventWireup="true" Inherits="YammerWebPart1.VisualWebPart1.VisualWebPart1UserControl, YammerWebPart1" %>
<%@ Register TagPrefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<SharePoint:CssRegistration ID="metro_css" Name="/_layouts/15/yammer4sharepoint/css/metro.css" runat="server" />
<SharePoint:CssRegistration ID="yamsearch_css" Name="/_layouts/15/yammer4sharepoint/css/yamsearch.css" runat="server" />
<SharePoint:CssRegistration ID="yammer4sharepoint_css" Name="/_layouts/15/yammer4sharepoint/css/yammer4sharepoint.css" runat="server" />
<asp:ListView ID="dataList" runat="server">
    <LayoutTemplate><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></LayoutTemplate>
    <ItemTemplate><span class="yammer-discussion" data-discussion="<%# Container.DataItem %>"></span></ItemTemplate>
</asp:ListView>

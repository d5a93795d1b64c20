<%-- Host page of the SharePoint stand-in: a web part zone with both web parts, the
     YammerWebPart1 user control once more on its own, and the edit pane of the YammerWebPart1 web
     part. --%>
<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register TagPrefix="WebPartPages" Namespace="Microsoft.SharePoint.WebPartPages" Assembly="Microsoft.SharePoint" %>
<%@ Register TagPrefix="Project2" Namespace="VisualWebPartProject2.VisualWebPart1" Assembly="VisualWebPartProject2" %>
<%@ Register TagPrefix="Yammer" Namespace="YammerWebPart1.VisualWebPart1" Assembly="YammerWebPart1" %>
<%@ Register TagPrefix="Yammer" TagName="UserControl" Src="~/_CONTROLTEMPLATES/15/YammerWebPart1/VisualWebPart1/VisualWebPart1UserControl.ascx" %>
<script runat="server">
    protected void Page_PreInit(object sender, EventArgs e)
    {
        Pane.SelectedWebPart = YammerPart;
    }
</script>
<html>
<body>
    <form runat="server">
        <WebPartPages:WebPartZone ID="Zone" runat="server">
            <Project2:VisualWebPart1 ID="Project2Part" runat="server" />
            <Yammer:VisualWebPart1 ID="YammerPart" runat="server" />
        </WebPartPages:WebPartZone>
        <div id="LoneControl"><Yammer:UserControl runat="server" /></div>
        <WebPartPages:ToolPane ID="Pane" runat="server" />
    </form>
</body>
</html>

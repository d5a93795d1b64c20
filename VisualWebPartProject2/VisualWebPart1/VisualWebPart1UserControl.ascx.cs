/*
 * Code-behind for the user control: on every page load it asks the page to emit script tags for
 * jQuery and a core script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;



namespace VisualWebPartProject2.VisualWebPart1
{
    public class VisualWebPart1UserControl : UserControl
    {
        protected CssRegistration metro_css;
        protected CssRegistration yamsearch_css;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Each key is registered under this control's type, so several instances on one page
            // emit each script once; the tags come out in registration order.
            Page.ClientScript.RegisterClientScriptInclude(this.GetType(), "jquery", "/_layouts/15/yammer4sharepoint/js/jquery-1.10.2.min.js");
            Page.ClientScript.RegisterClientScriptInclude(this.GetType(), "corejs", "/_layouts/15/yammer4sharepoint/Core.js");
        }
    }
}

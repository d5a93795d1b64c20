/*
 * A web part with no rendering of its own: when ASP.NET builds its child controls, it loads a user
 * control from a fixed path and adds it as its only child.
 */
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using System.Web.UI.HtmlControls;

namespace VisualWebPartProject2.VisualWebPart1
{
    [ToolboxItemAttribute(false)]
    public class VisualWebPart1 : WebPart
    {
        public VisualWebPart1()
        {
        }

        private const string _ascxPath = @"~/_CONTROLTEMPLATES/15/VisualWebPartProject2/VisualWebPart1/VisualWebPart1UserControl.ascx";

        protected override void CreateChildControls()
        {
            // The path in _ascxPath must match where the .ascx file is deployed, or loading fails.
            Control control = Page.LoadControl(_ascxPath);
            Controls.Add(control);
        }

    }
}

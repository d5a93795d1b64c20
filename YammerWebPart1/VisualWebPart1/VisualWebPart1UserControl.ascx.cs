/*
 * Code-behind for the web part's user control. On load it registers the jQuery and script
 * includes, and it binds the ListView to a one-item list. That item is the discussion to show,
 * taken from the owning web part, or "messages" when there is none.
 */
using System;
using System.Security.Permissions;
using System.Web.UI;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Administration;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Security.Principal;
using System.Security.AccessControl;
using Microsoft.SharePoint.WebPartPages;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;


namespace YammerWebPart1.VisualWebPart1
{
    public class VisualWebPart1UserControl : System.Web.UI.UserControl
    {
        protected CssRegistration metro_css;
        protected CssRegistration yamsearch_css;
        protected CssRegistration yammer4sharepoint_css;
        protected ListView dataList;

        public VisualWebPart1 WP { get; set; }

        //page processing handlers are called to load page, controls, webparts, usercontrols
        protected void Page_Load(object sender, EventArgs e)
        {
            //register scripts for aiding in loading data and allowing AJAX requests
            Page.ClientScript.RegisterClientScriptInclude(GetType(), "jquery", "/_layouts/15/yammer4sharepoint/js/jquery-1.10.2.min.js");
            // Each include is registered under a fixed key with this type, so it is emitted once
            // per page even if several instances load.
            Page.ClientScript.RegisterClientScriptInclude(GetType(), "yammer4sharepoint_script", "/_layouts/15/yammer4sharepoint/js/yammer4sharepoint.js");

        }


        protected override void CreateChildControls() {
            // The web part sets WP after LoadControl, and without it the control falls back to a
            // "messages" discussion that has no Displayed text.
            if (WP != null) {
                List<VisualWebPart1.Discussion> chosenDiscussion = new List<VisualWebPart1.Discussion>();
                chosenDiscussion.Add(WP.ChosenDiscussion);

                // The ListView gets a single-element list, so its template renders exactly once,
                // for the chosen discussion.
                dataList.DataSource = chosenDiscussion;
                dataList.DataBind();
            }
            else {
                List<VisualWebPart1.Discussion> chosenDiscussion = new List<VisualWebPart1.Discussion>();
                chosenDiscussion.Add(new VisualWebPart1.Discussion() {Name = "messages"});
                dataList.DataSource = chosenDiscussion;
                dataList.DataBind();
            }

            base.CreateChildControls();
        }
    }
}

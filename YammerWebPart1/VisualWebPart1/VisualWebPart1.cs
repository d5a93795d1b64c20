/*
 * Defines a SharePoint web part that offers four fixed discussion kinds and keeps the selected one
 * as shared personalized state. It loads the user control that renders the discussion and hands
 * that control a reference to itself. It also supplies the tool pane sections, which include the
 * custom discussion drop-down.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;


namespace YammerWebPart1.VisualWebPart1
{
    [ToolboxItemAttribute(false)]
    public class VisualWebPart1 : Microsoft.SharePoint.WebPartPages.WebPart
    {
        //string hold path to user control ascx file
        const string _ascxPath = @"~/_CONTROLTEMPLATES/15/YammerWebPart1/VisualWebPart1/VisualWebPart1UserControl.ascx";

        //list to hold the discussion options
        public List<Discussion> Discussions
        {
            get;
            set;
        }

        //holds the current discussion option chosen
        [Personalizable(PersonalizationScope.Shared)]
        public Discussion ChosenDiscussion { get; set; }

        //webpart user control instance
        public VisualWebPart1UserControl UserControl { get; set; }

        //the options toolpart
        public YammerWebPart1.VisualWebPart1.CustomTools.OptionsToolpart OptionFieldsPartControl { get; set; }

        //webpart constructor
        public VisualWebPart1()
        {
            //create the options toolpart
            OptionFieldsPartControl = new YammerWebPart1.VisualWebPart1.CustomTools.OptionsToolpart();

            //build the discussion name list
            Discussions = new List<Discussion>();

            // Keep this order stable, because the tool part maps a drop-down index directly back
            // into this list.
            Discussions.Add(new Discussion()
            {
                Name = "messages",
                Displayed = "All my messages"
            });
            Discussions.Add(new Discussion()
            {
                Name = "feed",
                Displayed = "My feed"
            });

            Discussions.Add(new Discussion()
            {
                Name = "algo",
                Displayed = "Top conversations"
            });
            Discussions.Add(new Discussion()
            {
                Name = "following",
                Displayed = "Following conversations"
            });
             

            //set the default discussion
            if (ChosenDiscussion == null)
                ChosenDiscussion = Discussions[0];
        }

         protected override void CreateChildControls()
        {

             // LoadControl creates the .ascx from the fixed control templates path, and the cast
             // below requires its code-behind to be VisualWebPart1UserControl.
             System.Web.UI.Control control = this.Page.LoadControl(_ascxPath);

            this.Controls.Add(control);


            //need to pass web part configurations to user control
            this.UserControl = (VisualWebPart1UserControl)control;
            // This back-reference lets the user control read ChosenDiscussion when it builds its
            // own children.
            this.UserControl.WP = this;
            
        }

        public override ToolPart[] GetToolParts()
        {
            //tool parts 
            ToolPart[] toolparts = new ToolPart[3];
            WebPartToolPart wptp = new WebPartToolPart();
            CustomPropertyToolPart custom = new CustomPropertyToolPart();

            //custom toolpart
            toolparts[0] = custom;
            toolparts[1] = wptp; // standard tools pane sections like appearance, layout, etc
            OptionFieldsPartControl.ID = "customOptions";
            OptionFieldsPartControl.Title = "Choose a discussion";
            OptionFieldsPartControl.AllowMinimize = true;
            this.Wrap = true;
            // Each call returns the OptionsToolpart instance created in the constructor, with its
            // ID and title set here.
            toolparts[2] = OptionFieldsPartControl;

            return toolparts;
        }

        //class to hold our discussion options
        [System.Serializable]
        public class Discussion
        {
            public string Name { get; set; }
            public string Displayed { get; set; }

            public override string ToString()
            {
                return this.Name;
            }

            /// <summary>
            /// Equality rests on Name alone and ignores Displayed, and ToString likewise returns
            /// Name.
            /// </summary>
            public override bool Equals(object obj)
            {
                return this.Name == ((Discussion)obj).Name;
            }
        }
    }
}

/*
 * Adds a tool pane section with a drop-down of the parent web part's discussion choices. The list
 * is built from the web part's Discussions in order, and the entry equal to ChosenDiscussion is
 * pre-selected. Changing the selection posts back, and the handler writes the newly chosen entry
 * into the web part's ChosenDiscussion.
 */
namespace YammerWebPart1.VisualWebPart1.CustomTools
{
    using Microsoft.SharePoint.WebPartPages;

    using System;
    using System.Web.UI.WebControls;
    using System.Web.UI;

    public class OptionsToolpart : ToolPart
    {
        //builds the drop-down list with the valid discussions to choose
        private DropDownList _discussionsOption;

        public DropDownList discussionsOption
        {
            get
            {
                return _discussionsOption;
            }
            set
            {
                _discussionsOption = value;
            }
        }

        //tool part constructor
        public OptionsToolpart() { }

        //starts to build the drop-down list options on page build
        protected override void CreateChildControls()
        {
            discussionsOption = new DropDownList();
            discussionsOption.ID = "discussionsOption";
            discussionsOption.Text = "textProp";

            // The cast yields the web part being edited, and the items added below mirror its
            // Discussions list in the same order.
            VisualWebPart1 webPart = this.ParentToolPane.SelectedWebPart as VisualWebPart1;

            foreach (VisualWebPart1.Discussion d in webPart.Discussions)
            {
                // Equals compares by Name only, so a saved choice restored as a different instance
                // still matches; a stored Name of "feed" selects "My feed".
                if (d.Equals(webPart.ChosenDiscussion))
                {
                    discussionsOption.Items.Add(new ListItem
                        {
                            Value = d.Name,
                            Text = d.Displayed,
                            Selected = true
                        });
                }
                else
                {
                    discussionsOption.Items.Add(new ListItem
                    {
                        Value = d.Name,
                        Text = d.Displayed,
                        Selected = false
                    });
                }
            }
            discussionsOption.Enabled = true;
            discussionsOption.CssClass = "none";

            // AutoPostBack posts the page back as soon as the selection changes, so the handler
            // below runs without waiting for OK or Apply.
            discussionsOption.AutoPostBack = true;
            discussionsOption.SelectedIndexChanged += new EventHandler(this.discussionsOption_SelectedIndexChanged);

            this.Controls.Add(discussionsOption);
        }

        //save state for the chosen discussion
        void discussionsOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            VisualWebPart1 webPart = this.ParentToolPane.SelectedWebPart as VisualWebPart1;

            // SelectedIndex indexes straight into Discussions because items were added in list
            // order, so choosing the third item (index 2) stores the "algo" entry.
            webPart.ChosenDiscussion = webPart.Discussions[discussionsOption.SelectedIndex];
        }

        /// <summary>
        /// ApplyChanges only calls the empty SyncChanges, because the change handler has already
        /// stored the choice on the web part.
        /// </summary>
        public override void ApplyChanges()
        {
            this.SyncChanges();
        }

        public override void SyncChanges() { }

        public override void CancelChanges() { }

        protected override void RenderToolPart(HtmlTextWriter output)
        {
            base.RenderToolPart(output);
        }
    }
}

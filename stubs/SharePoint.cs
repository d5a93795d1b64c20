// Stand-in for SharePoint's server assembly (Microsoft.SharePoint), the host that runs these web
// parts: only what the web parts, their user controls and the host page call. Not SharePoint.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;

namespace Microsoft.SharePoint
{
    // The files only import this namespace and the next two.
    internal class Imported { }
}

namespace Microsoft.SharePoint.Utilities
{
    internal class Imported { }
}

namespace Microsoft.SharePoint.Administration
{
    internal class Imported { }
}

namespace Microsoft.SharePoint.WebControls
{
    /// <summary>
    /// Writes a stylesheet link to Name where it stands.
    /// </summary>
    public class CssRegistration : Control
    {
        public string Name { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Rel, "stylesheet");
            writer.AddAttribute(HtmlTextWriterAttribute.Href, Name);
            writer.RenderBeginTag(HtmlTextWriterTag.Link);
            writer.RenderEndTag();
        }
    }
}

namespace Microsoft.SharePoint.WebPartPages
{
    public abstract class WebPart : System.Web.UI.WebControls.WebParts.WebPart
    {
        /// <summary>
        /// The sections that the edit pane shows for this web part.
        /// </summary>
        public virtual ToolPart[] GetToolParts()
        {
            return new ToolPart[] { new WebPartToolPart(), new CustomPropertyToolPart() };
        }
    }

    /// <summary>
    /// A section of the edit pane; it renders through RenderToolPart.
    /// </summary>
    public abstract class ToolPart : Control
    {
        public ToolPane ParentToolPane { get; set; }
        public string Title { get; set; }
        public bool AllowMinimize { get; set; }

        public abstract void ApplyChanges();

        public virtual void SyncChanges() { }

        public virtual void CancelChanges() { }

        // Child controls made by Load still get their post data in its second pass.
        protected override void OnLoad(EventArgs e)
        {
            EnsureChildControls();
            base.OnLoad(e);
        }

        protected override void Render(HtmlTextWriter output)
        {
            RenderToolPart(output);
        }

        protected virtual void RenderToolPart(HtmlTextWriter output)
        {
            RenderChildren(output);
        }
    }

    public class WebPartToolPart : ToolPart
    {
        public override void ApplyChanges() { }
    }

    public class CustomPropertyToolPart : ToolPart
    {
        public override void ApplyChanges() { }
    }

    /// <summary>
    /// The edit pane: shows the tool parts of SelectedWebPart in order, each under its Title.
    /// </summary>
    public class ToolPane : Control
    {
        public WebPart SelectedWebPart { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureChildControls();
        }

        protected override void CreateChildControls()
        {
            foreach (ToolPart part in SelectedWebPart.GetToolParts())
            {
                part.ParentToolPane = this;
                Controls.Add(part);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            foreach (ToolPart part in Controls)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, part.GetType().Name);
                writer.RenderBeginTag(HtmlTextWriterTag.Fieldset);
                writer.RenderBeginTag(HtmlTextWriterTag.Legend);
                writer.WriteEncodedText(part.Title ?? "");
                writer.RenderEndTag();
                part.RenderControl(writer);
                writer.RenderEndTag();
            }
        }
    }

    /// <summary>
    /// Renders the child controls of each web part in it, in a div with the part's ID, without
    /// ASP.NET's own web part frame. Keeps the parts' [Personalizable] properties, for every user,
    /// in memory: each request starts with the values the last one ended with.
    /// </summary>
    public class WebPartZone : Control
    {
        static readonly ConcurrentDictionary<string, string> Saved = new ConcurrentDictionary<string, string>();

        IEnumerable<System.Web.UI.WebControls.WebParts.WebPart> Parts =>
            Controls.OfType<System.Web.UI.WebControls.WebParts.WebPart>();

        // Each part's [Personalizable] property, with the key its value is saved under.
        IEnumerable<(Control part, PropertyInfo property, string key)> Personalizable =>
            from part in Parts
            from property in part.GetType().GetProperties()
            where property.IsDefined(typeof(PersonalizableAttribute))
            select ((Control)part, property, part.ID + "." + property.Name);

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            foreach (var (part, property, key) in Personalizable)
                if (Saved.TryGetValue(key, out string value))
                    property.SetValue(part, new ObjectStateFormatter().Deserialize(value));
        }

        // Runs after the post back's events, which may have changed the properties.
        protected override void OnPreRender(EventArgs e)
        {
            foreach (var (part, property, key) in Personalizable)
                Saved[key] = new ObjectStateFormatter().Serialize(property.GetValue(part));
            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            foreach (var part in Parts)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, part.ClientID);
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                foreach (Control child in part.Controls)
                {
                    child.RenderControl(writer);
                }
                writer.RenderEndTag();
            }
        }
    }
}

/*
 * Draws a node's optional caption and then its text on one line inside the row rectangle. The text
 * is read from a property of the node's Tag through the view's binding manager, or else taken from
 * the fixed Text. The caption's measured width shifts the text to the right. Subclasses override
 * GetText or Render to change where the text comes from or how it is laid out.
 */
using System.Drawing;

namespace Codice.I3.Tree
{
    public class TextNodeLayoutField : TreeNodeLayoutField
    {
        public Point Location;
        public string Caption;
        public string Text;
        public string TextBindingPropertyName;
        /// <summary>
        /// -1 means not yet measured; Render sets it once, from the first caption it draws.
        /// </summary>
        protected int captionLength = -1;
        public Font CaptionFont;
        public Font TextFont;

        public TextNodeLayoutField(int x, int y,
            string caption, Font captionFont,
            string text, string textproperty, Font textFont)
        {
            Location.X = x;
            Location.Y = y;
            this.Text = text;
            this.Caption = caption;
            this.TextBindingPropertyName = textproperty;
            this.TextFont = textFont;
            this.CaptionFont = captionFont;
        }

        protected virtual string GetText(
            TreeListView parent, TreeListNode node)
        {
            string txt = "";

            // A non-null binding name takes precedence over Text, even when the bound value is
            // null, which yields an empty string.
            if (TextBindingPropertyName != null)
            {
                object data = parent.bindingManager.GetMemberValue(node.Tag, TextBindingPropertyName);
                txt = data != null ? data.ToString() : "";
            }
            else if (Text != null)
                txt = Text;

            return txt;
        }

        public override void Render(Graphics g, TreeListNode node,
            Rectangle rect, TreeListView parent, I3ImageList layoutImageList)
        {
            Brush brush = ThemeManager.Get().GetThemeBrush(ThemeColor.ControlTextForeground);

            if (Caption != null && Caption != "")
            {
                Font font = CaptionFont != null ? CaptionFont : parent.Font;
                g.DrawString(Caption, font, brush, rect.X + Location.X, rect.Y + Location.Y);

                if (captionLength == -1)
                    captionLength = StringTools.MeasureDisplayStringWidth(g, Caption, font) + 10;
            }

            string txt = GetText(parent, node);
            if (txt != "")
            {
                Font font = TextFont != null ? TextFont : parent.Font;
                // The text is offset by the cached caption width: a caption measuring 50 pixels
                // gives captionLength 60, so the text starts 60 pixels right of the caption's left
                // edge.
                g.DrawString(txt, font, brush,
                    rect.X + Location.X + captionLength,
                    rect.Y + Location.Y);
            }
        }
    }
}

/*
 * Draws a node's caption and then its text wrapped inside a bounded box. It takes the caption
 * drawing and the text lookup through GetText from the single-line base field, but sizes the text
 * box from Width and Height.
 */
using System.Drawing;

namespace Codice.I3.Tree
{
    public class MultiLineTextLayoutField : TextNodeLayoutField
    {
        public int Width;
        public int Height;

        public MultiLineTextLayoutField(int x, int y, int width, int height,
            string caption, Font captionFont, string text, string textproperty,
            Font textFont) :
            base(x, y, caption, captionFont, text, textproperty, textFont)
        {
            Width = width;
            Height = height;
        }

        public override void Render(Graphics g, TreeListNode node,
            Rectangle rect, TreeListView parent, I3ImageList layoutImageList)
        {
            Brush brush = ThemeManager.Get().GetThemeBrush(ThemeColor.ControlTextForeground);

            if (Caption != null && Caption != "")
            {
                Font font = CaptionFont != null ? CaptionFont : parent.Font;
                g.DrawString(Caption, font, brush, rect.X + Location.X, rect.Y + Location.Y);

                // The caption width plus ten pixels is measured on the first render and cached, so
                // every later row this field draws uses the same offset.
                if (captionLength == -1)
                    captionLength = StringTools.MeasureDisplayStringWidth(g, Caption, font) + 10;
            }

            string txt = GetText(parent, node);
            if (txt != "")
            {
                Font font = TextFont != null ? TextFont : parent.Font;

                int w = Width;
                // A Width of -1 fills the rest of the row: with rect width 300, Location.X 20 and
                // captionLength 60, the box is 220 wide.
                if (w == -1)
                {
                    w = rect.Width - Location.X;
                    if (captionLength != -1) w -= captionLength;
                }

                RectangleF strectangle = new RectangleF(
                    rect.X + Location.X + captionLength,
                    rect.Y + Location.Y, w, Height);
                // Drawing into a layout rectangle wraps the text to width w, and the default
                // format clips lines that fall past Height.
                using (StringFormat format = new StringFormat())
                    g.DrawString(txt, font, brush, strectangle, format);
            }
        }
    }
}

/*
 * A toggle button built on I3Button. Each mouse release flips State between Normal and Pressed. A
 * pressed button paints with the pushed background colour and the pushed caption brush. Pushed is
 * a boolean view of State, and the pushed colours come from the theme at construction.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Codice.I3
{
    public class I3PushButton : I3Button
    {
        public bool Pushed
        {
            set
            {
                if (value)
                {
                    this.State = I3PushButtonState.Pressed;
                }
                else
                {
                    this.State = I3PushButtonState.Normal;
                }
            }
            get
            {
                return (this.State == I3PushButtonState.Pressed);
            }
        }

        /// <summary>
        /// Setting State here repaints the button, while OnMouseUp changes mState directly instead.
        /// </summary>
        public I3PushButtonState State
        {
            set
            {
                mState = value;
                this.Invalidate();
            }
            get
            {
                return mState;
            }
        }

        public Color PushedBackColor
        {
            set
            {
                mPushedBackColor = value;
                mPushedBackBrush = new SolidBrush(mPushedBackColor);
                base.Invalidate();
            }
            get
            {
                return mPushedBackColor;
            }
        }

        public Color PushedForeColor
        {
            set
            {
                mPushedForeColor = value;
                // GetCaptionBrush returns this brush whenever the state is not Normal.
                mPushedForeBrush = new SolidBrush(mPushedForeColor);
                base.Invalidate();
            }
            get
            {
                return mPushedForeColor;
            }
        }

        protected I3PushButtonState mState = I3PushButtonState.Normal;
        protected Color mPushedBackColor;
        protected Brush mPushedBackBrush;
        protected Color mPushedForeColor;
        protected Brush mPushedForeBrush;

        /// <summary>
        /// Goes through the property setters so that both pushed brushes exist before the first
        /// paint.
        /// </summary>
        public I3PushButton()
        {
            this.PushedBackColor = ThemeManager.Get().GetThemeColor(ThemeColor.ButtonPushedBackground);
            this.PushedForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.CaptionActiveText);
        }

        protected override void DrawBackground(PaintEventArgs e, Rectangle r)
        {
            Color c;
            // Any state other than Normal paints as pushed, while Pushed reports true only for
            // Pressed.
            if (mState == I3PushButtonState.Normal)
            {
                c = mStatusColor;
            }
            else
            {
                c = mPushedBackColor;
            }
            // A disabled button gets no background fill.
            if (this.Enabled)
            {
                ThemeManager.Get().FillButtonBackground(e.Graphics, r, c);
            }
        }

        protected override Brush GetCaptionBrush()
        {
            if (mState == I3PushButtonState.Normal)
            {
                return base.GetCaptionBrush();
            }
            else
            {
                return mPushedForeBrush;
            }
        }

        /// <summary>
        /// Flips on release of any mouse button, and before the base handler runs.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (mState == I3PushButtonState.Normal)
            {
                mState = I3PushButtonState.Pressed;
            }
            else
            {
                mState = I3PushButtonState.Normal;
            }
            base.OnMouseUp(e);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Codice.I3
{
  /// <summary>
  /// Button painted by the theme: a rounded background whose colour follows the mouse, the
  /// theme's button border and the caption. As a dialog button, a click closes its form with
  /// DialogResult.
  /// </summary>
  public class I3Button : Control, IButtonControl
  {
    /// <summary>
    /// Theme colours are read once at construction; later assignments override them.
    /// </summary>
    public I3Button()
    {
      SetStyle(ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer |
        ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);

      this.BackColor = ThemeManager.Get().GetThemeColor(ThemeColor.Back0);
      this.ForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.TextForeground);
      mStatusColor = ThemeManager.Get().GetThemeColor(ThemeColor.ButtonBackground);
    }

    /// <summary>
    /// Plain buttons are drawn without border.
    /// </summary>
    public I3ButtonStyle ButtonStyle
    {
      get { return mButtonStyle; }
      set
      {
        mButtonStyle = value;
        Invalidate();
      }
    }

    public DialogResult DialogResult
    {
      get { return mDialogResult; }
      set { mDialogResult = value; }
    }

    /// <summary>
    /// Space in pixels kept between the border and the caption on every side.
    /// </summary>
    public new int Padding
    {
      get { return mPadding; }
      set
      {
        mPadding = value;
        Invalidate();
      }
    }

    public ContentAlignment TextAlign
    {
      get { return mTextAlign; }
      set
      {
        mTextAlign = value;
        Invalidate();
      }
    }

    public void NotifyDefault(bool value)
    {
      mIsDefault = value;
      Invalidate();
    }

    public void PerformClick()
    {
      if (CanSelect)
        OnClick(EventArgs.Empty);
    }

    protected override void OnClick(EventArgs e)
    {
      // Setting the result on a modal form closes it.
      Form form = FindForm();
      if (form != null && mDialogResult != DialogResult.None)
        form.DialogResult = mDialogResult;

      base.OnClick(e);
    }

    protected virtual void DrawBackground(PaintEventArgs e, Rectangle r)
    {
      ThemeManager.Get().FillButtonBackground(e.Graphics, r, mStatusColor);
    }

    protected virtual Brush GetCaptionBrush()
    {
      if (!Enabled)
        return ThemeManager.Get().GetThemeBrush(ThemeColor.TextForegroundDisabled);

      if (mCaptionBrush == null || mCaptionBrush.Color != ForeColor)
        mCaptionBrush = new SolidBrush(ForeColor);

      return mCaptionBrush;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      Rectangle r = new Rectangle(0, 0, Width, Height);

      ThemeManager.Get().SetupGraphics(e.Graphics);

      DrawBackground(e, r);

      if (mButtonStyle != I3ButtonStyle.Plain)
        ThemeManager.Get().DrawButtonBorder(e.Graphics, r, Enabled, mIsDefault);

      r.Inflate(-mPadding, -mPadding);
      e.Graphics.DrawString(Text, Font, GetCaptionBrush(), r, GetStringFormat());

      base.OnPaint(e);
    }

    /// <summary>
    /// ContentAlignment keeps one bit per cell of a 3x3 grid, a nibble per row (0x00F top, 0x0F0
    /// middle, 0xF00 bottom) and a bit per column within it (1 left, 2 centre, 4 right).
    /// </summary>
    protected StringFormat GetStringFormat()
    {
      int align = (int)mTextAlign;
      StringFormat format = new StringFormat();

      format.Alignment = (align & 0x111) != 0 ? StringAlignment.Near :
        (align & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far;
      format.LineAlignment = (align & 0x00F) != 0 ? StringAlignment.Near :
        (align & 0x0F0) != 0 ? StringAlignment.Center : StringAlignment.Far;

      return format;
    }

    protected override void OnTextChanged(EventArgs e)
    {
      Invalidate();
      base.OnTextChanged(e);
    }

    protected override void OnMouseEnter(EventArgs e)
    {
      SetStatusColor(ThemeColor.ButtonActiveBackground);
      base.OnMouseEnter(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      SetStatusColor(ThemeColor.ButtonBackground);
      base.OnMouseLeave(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
        SetStatusColor(ThemeColor.ButtonClickedBackground);

      base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      // Released outside, the pointer has left the button as well.
      SetStatusColor(ClientRectangle.Contains(e.X, e.Y) ?
        ThemeColor.ButtonActiveBackground : ThemeColor.ButtonBackground);

      base.OnMouseUp(e);
    }

    protected void SetStatusColor(ThemeColor color)
    {
      mStatusColor = ThemeManager.Get().GetThemeColor(color);
      Invalidate();
    }

    protected I3ButtonStyle mButtonStyle = I3ButtonStyle.Regular;
    protected DialogResult mDialogResult = DialogResult.None;
    protected int mPadding;
    protected ContentAlignment mTextAlign = ContentAlignment.MiddleCenter;
    protected bool mIsDefault;

    protected Color mStatusColor;
    protected SolidBrush mCaptionBrush;
  }
}

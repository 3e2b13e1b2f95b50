/*
 * Supplies a dark palette and the rounded-corner drawing used by the I3 controls. GetThemeColor
 * maps each ThemeColor to a fixed colour, and GetThemeBrush turns those colours into cached
 * brushes. The border and background methods shrink the target by the ControlBorderWidth metric
 * through GetInnerRectangle, then stroke or fill a rounded path. GetComponentBounds lays out the
 * caption bar, status bar and caption buttons from a control's size and CaptionButtonSize, and
 * glyph images are loaded from resources into mGlyphs, indexed by I3Glyph.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;

namespace Codice.I3
{
  public partial class I3Theme : BaseTheme
  {
    /// <summary>
    /// Any ThemeColor without a case here comes back as Color.Red. GetThemeBrush calls this method
    /// virtually, so a subclass that overrides it also changes the cached brushes.
    /// </summary>
    public override Color GetThemeColor(ThemeColor color)
    {
      switch (color)
      {
        case ThemeColor.TextForeground:
          return Color.White;
        case ThemeColor.InvertedTextForeground:
          return Color.Black;
        case ThemeColor.TextForegroundDisabled:
          return Color.Gray;
        case ThemeColor.Back0:
          return Color.Black;
        case ThemeColor.Back1:
          return Color.Gray;
        case ThemeColor.Back2:
          return Color.LightGray;
        case ThemeColor.Back3:
          return Color.White;
        case ThemeColor.ControlBorder:
          return Color.LightGray;
        case ThemeColor.CaptionActiveText:
          return Color.Black;
        case ThemeColor.CaptionInactiveText:
          return Color.White;
        case ThemeColor.CaptionActiveBackground:
          return Color.FromArgb(190, 190, 190);  
        case ThemeColor.CaptionInactiveBackground:
          return Color.FromArgb(100, 100, 100);  
        case ThemeColor.MenuForeColor:
          return Color.Black;
        case ThemeColor.MenuClickedColor:
          return Color.LightGray;
        case ThemeColor.ButtonBorder:
          return Color.Orange;
        case ThemeColor.ButtonBackground:
          return Color.Black;
        case ThemeColor.ButtonActiveBackground:
          return Color.FromArgb(100, 100, 100);
        case ThemeColor.ButtonClickedBackground:
          return Color.FromArgb(130, 130, 130);
        case ThemeColor.ButtonPushedBackground:
          return Color.FromArgb(160, 160, 160);
        case ThemeColor.MarkerBorder:
          return Color.Orange;
        case ThemeColor.TextInputBackground:
          return Color.LightGray;
        case ThemeColor.TextInputForeground:
          return Color.Black;
        case ThemeColor.BlackBoardBackground:
          return Color.FromArgb(100, 100, 100);
        case ThemeColor.ButtonDisabledBorder:
          return Color.Gray;
        case ThemeColor.TabHovered:
          return Color.LightGray;
        case ThemeColor.TabSelected:
          return Color.FromArgb(255, 177, 37);
        case ThemeColor.TabPressed:
          return Color.FromArgb(255, 230, 95);

        case ThemeColor.MainBack1:
          return Color.FromArgb(63, 63, 63);
        case ThemeColor.MainBack2:
          return Color.FromArgb(80, 80, 80);
        case ThemeColor.BackSoft:
          return Color.FromArgb(230, 230, 230);
        case ThemeColor.ControlTextForeground:
          return Color.FromArgb(50, 50, 50);

        case ThemeColor.TreeBackground:
          return Color.FromArgb(247, 247, 247);
        case ThemeColor.TreeSelected:
          return Color.FromArgb(205, 205, 205);
        case ThemeColor.TreeSelectedUnfocused:
          return Color.FromArgb(225, 225, 225);
        case ThemeColor.TreeFocused:
          return Color.FromArgb(155, 155, 155);
        case ThemeColor.TreeSelectedColumn:
          return Color.FromArgb(240, 240, 240);
        case ThemeColor.TreeHeaderBackground:
          return Color.FromArgb(230, 230, 230);
        case ThemeColor.TreeSingleBorder:
          return Color.FromArgb(130, 130, 130);

        // Form
        case ThemeColor.FormBody:
          return Color.WhiteSmoke;

        // misc
        case ThemeColor.Transparent:
          return Color.Transparent;
        default:
          return Color.Red;
      }
    }

    /// <summary>
    /// This overload is not part of BaseTheme and caches nothing: it builds a new SolidBrush on
    /// every call, so the caller owns the brush and must dispose it, as FillButtonBackground does.
    /// </summary>
    public Brush GetThemeBrush(Color color)
    {
      return new SolidBrush(color);	  	
    }

    /// <summary>
    /// Brushes are created on first request and stored at the enum's integer value, so mBrushes
    /// needs a slot for every ThemeColor value. The returned brush is shared by all callers, so
    /// callers must not dispose it.
    /// </summary>
    public override Brush GetThemeBrush(ThemeColor color)
    {
      int index = (int)color;
      if (mBrushes[index] == null)
        mBrushes[index] = new SolidBrush(GetThemeColor(color));

      return mBrushes[index];
    }

    /// <summary>
    /// Only cbounds.Width and cbounds.Height are read, so the control's location has no effect.
    /// With the border metric of 2, ctrlBorder is 4. For a 300 by 200 control, the caption is (4,
    /// 4, 292, 20) and the status bar is (4, 158, 292, 40), because its top is 200 - 40 - 2.
    /// </summary>
    public override Rectangle GetComponentBounds(
      I3Component component, Rectangle cbounds)
    {
      int borderWidth = GetThemeMetric(I3Metric.ControlBorderWidth);
      int ctrlBorder = borderWidth + 2;

      switch (component)
      {
        case I3Component.WindowCaption:
          return new Rectangle(ctrlBorder, ctrlBorder, 
            cbounds.Width - 2 * ctrlBorder, CaptionBarHeight);

        case I3Component.WindowStatusBar:
          return new Rectangle(ctrlBorder, cbounds.Height -
            StatusBarHeight - borderWidth, cbounds.Width - 2 * ctrlBorder, 
            StatusBarHeight);

        // Caption buttons are placed leftward from the right edge, which is inset by ctrlBorder:
        // close is one button width in, maximize two and attach three. Maximize and close sit 1
        // pixel lower and are 2 pixels shorter than attach.
        case I3Component.AttachButton:
          return new Rectangle(cbounds.Width - 3 * CaptionButtonSize.Width - 
            ctrlBorder, ctrlBorder, CaptionButtonSize.Width, 
            CaptionButtonSize.Height);

        case I3Component.MaximizeButton:
          return new Rectangle(cbounds.Width - 2 * CaptionButtonSize.Width - 
            ctrlBorder, ctrlBorder + 1, CaptionButtonSize.Width, 
            CaptionButtonSize.Height - 2);

        // The resize strip spans the full width along the bottom, ctrlBorder high; for a 300 by
        // 200 control it is (0, 196, 300, 4). Unhandled components get an empty rectangle.
        case I3Component.ResizeButton:
          return new Rectangle(0, cbounds.Height - ctrlBorder,
            cbounds.Width, ctrlBorder);

        case I3Component.CloseButton:
          return new Rectangle(cbounds.Width - 
            CaptionButtonSize.Width - ctrlBorder, ctrlBorder + 1, 
            CaptionButtonSize.Width, CaptionButtonSize.Height - 2);

        default:
          return new Rectangle(0, 0, 0, 0);
      }
    }

    #region constants
    protected const int ButtonRoundRadius = 4;
    protected const int ControlRoundRadius = 3;
    protected const int DefaultMarkerBorderWidth = 250;
    protected const int StatusBarHeight = 40;
    protected const int CaptionBarHeight = 20;
    #endregion

    #region glyphs
    /// <summary>
    /// ResourceManager(Type) looks resources up by the runtime type's full name in that type's
    /// assembly, so a subclass such as I3ThemeWhite reads its own resource set.
    /// </summary>
    protected virtual void InitGlyphs ()
    {
      // horror... but simplifies initialization
      ResourceManager rm = new 
        ResourceManager(this.GetType());

      // Glyphs are indexed by the integer value of I3Glyph; several slots share the same resource
      // image.
      mGlyphs[(int)I3Glyph.ButtonAttach] = (Image)rm.GetObject("AttachButtonImage");
      mGlyphs[(int)I3Glyph.ButtonUnattach] = (Image)rm.GetObject("DettachButtonImage");
      mGlyphs[(int)I3Glyph.ButtonMaximize] = (Image)rm.GetObject("MaximizeButtonImage");
      mGlyphs[(int)I3Glyph.ButtonRestore] = (Image)rm.GetObject("AttachButtonImage");
      mGlyphs[(int)I3Glyph.TreeListViewPlus] = (Image)rm.GetObject("AttachButtonImage");
      mGlyphs[(int)I3Glyph.TreeListViewMinus] = (Image)rm.GetObject("DettachButtonImage");
      mGlyphs[(int)I3Glyph.ButtonClose] = (Image)rm.GetObject("CloseButtonImage");
    }
    
    /// <summary>
    /// Returns whatever InitGlyphs stored for the slot, which is null for a glyph that was never
    /// loaded.
    /// </summary>
    public override Image GetGlyph(I3Glyph glyph)
    {
      return mGlyphs[(int)glyph];
    }
    #endregion

    #region border

    /// <summary>
    /// Shrinks every side by the ControlBorderWidth metric; with the value 2, (0, 0, 100, 50)
    /// becomes (2, 2, 96, 46). Borders and fills all go through this method, so they share the same
    /// inset.
    /// </summary>
    protected virtual Rectangle GetInnerRectangle(Rectangle target)
    {
      int borderWidth = GetThemeMetric(I3Metric.ControlBorderWidth);
      return Rectangle.Inflate(target, -borderWidth, -borderWidth);
    }

    protected GraphicsPath GetRoundedRectangle(Rectangle target,
      int curveRadius)
    {
      return RoundedRectangle.Create(target, curveRadius, 
        RoundedRectangle.RectangleCorners.All);
    }

    /// <summary>
    /// Control borders use radius 3, while DrawButtonBorder uses 4.
    /// </summary>
    public override void DrawControlBorder(Graphics g, Rectangle target)
    {
      Rectangle borderRectangle = GetInnerRectangle(target);
      GraphicsPath graphicsPath = GetRoundedRectangle(
        borderRectangle, ControlRoundRadius);

      g.DrawPath(mBorderPen, graphicsPath);
    }

    public override void DrawMarkerBorder(Graphics g, Rectangle target)
    {
      // For a target of (0, 0, 300, 100), the inner rectangle is (2, 2, 296, 96) and the points
      // are (249, 2), (3, 2), (2, 3), (2, 94), (3, 96), (249, 96). DrawPolygon closes the shape
      // with a vertical edge at x 249, whatever the target width. The bottom y is the inner
      // rectangle's Height.
      Rectangle borderRectangle = GetInnerRectangle(target);

      // \
      //  |
      //  |
      //  |
      // / 
      Point[] points = new Point[6] {
        new Point(DefaultMarkerBorderWidth - 1, borderRectangle.Y), 
        new Point(borderRectangle.X + 1, borderRectangle.Y),
        new Point(borderRectangle.X, borderRectangle.Y + 1), 
        new Point(borderRectangle.X, borderRectangle.Height - 2), 
        new Point(borderRectangle.X + 1, borderRectangle.Height), 
        new Point(DefaultMarkerBorderWidth - 1, borderRectangle.Height)
      };

      g.DrawPolygon(mMarkerBorderPen, points);
    }

    public override void DrawButtonBorder(
      Graphics g, Rectangle target, bool enabled, bool isDefaultButton)
    {
      Rectangle borderRectangle = GetInnerRectangle(target);
      GraphicsPath graphicsPath =
        GetRoundedRectangle(borderRectangle, ButtonRoundRadius);

      // The disabled state wins over the default state. A disabled button always gets
      // mButtonDisabledBorderPen; an enabled one gets mButtonDefaultedBorderPen if it is the
      // default button, otherwise mButtonBorderPen.
      Pen graphicsPen = isDefaultButton ? 
        mButtonDefaultedBorderPen : mButtonBorderPen;
      graphicsPen = enabled ? graphicsPen : mButtonDisabledBorderPen;

      g.DrawPath(graphicsPen, graphicsPath);
    }
    #endregion

    #region background
    /// <summary>
    /// The whole rectangle is filled with BlackBoardBackground first, then the inset rounded shape
    /// with Back0, so the margin and the rounded-off corners keep the first colour. Both brushes
    /// come from the shared cache and are not disposed here.
    /// </summary>
    public override void FillControlBackground(
      System.Drawing.Graphics g, Rectangle r)
    {
      g.FillRectangle(GetThemeBrush(ThemeColor.BlackBoardBackground), r);
      Rectangle innerRectangle = GetInnerRectangle(r);            
      GraphicsPath graphicsPath = GetRoundedRectangle(innerRectangle,
        ControlRoundRadius);

      g.FillPath(GetThemeBrush(ThemeColor.Back0), graphicsPath);
    }

    public override void FillButtonBackground(
      System.Drawing.Graphics g, Rectangle r, Color color)
    {
      Rectangle innerRectangle = GetInnerRectangle(r);            
      GraphicsPath graphicsPath = GetRoundedRectangle(innerRectangle,
        ButtonRoundRadius);

      // GetThemeBrush(Color) makes a new brush each time, so it is disposed here.
      using (Brush brush = GetThemeBrush(color))
        g.FillPath(brush, graphicsPath);
      graphicsPath.Dispose();
    }
    #endregion

    /// <summary>
    /// I3WindowPanel.OnPaint calls this after the background fill, so these antialiasing settings
    /// apply only to what it draws afterwards.
    /// </summary>
    public override void SetupGraphics(Graphics g)
    {
      g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
      g.SmoothingMode = SmoothingMode.AntiAlias;
    }

    /// <summary>
    /// Only ControlBorderWidth is defined, as 2; every other metric yields -1.
    /// </summary>
    public override int GetThemeMetric(I3Metric target)
    {
      switch (target)
      {
        case I3Metric.ControlBorderWidth:
          return 2;
      }

      return -1;
    }

    /// <summary>
    /// Unlike the border methods, the region uses the full rectangle with no inset, rounded at
    /// ControlRoundRadius.
    /// </summary>
    public override Region GetControlRegion(Rectangle controlRectangle)
    {
      GraphicsPath graphicsPath = 
        GetRoundedRectangle(controlRectangle, ControlRoundRadius);

      return new Region(graphicsPath);
    }

    #region member
    protected Image[] mGlyphs;
    /// <summary>
    /// Filled lazily by GetThemeBrush(ThemeColor).
    /// </summary>
    protected Brush[] mBrushes;

    // measurements
    protected Size CaptionButtonSize;

    protected Brush mMarkerBorderBrush;

    protected Pen mBorderPen;
    protected Pen mMarkerBorderPen;

    protected Pen mButtonBorderPen;
    protected Pen mButtonDefaultedBorderPen;
    protected Pen mButtonDisabledBorderPen;
    #endregion
  }
}

/*
 * Provides a movable panel drawn like a small window: a caption bar with text, an optional image
 * and attach, maximize and close buttons, an optional status bar, and a themed rounded border.
 * Layout comes from the current theme through ThemeManager.Get(), and GetClientRectangle turns
 * that layout into DockPadding so docked children fill the remaining client area. OnResize
 * refreshes the moving area, the buttons and the caption brushes, and OnPaint draws the
 * background, caption, status bar and border in that order. The mouse handlers resize the panel
 * vertically from mResizeArea. When mAffectParent is set, the buttons and caption double clicks
 * act on the hosting form or parent; otherwise they raise Maximize and Closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Codice.I3
{
  public partial class I3WindowPanel : I3MovableControl
  {
    /// <summary>
    /// InitWindowButtons and InitClientArea are virtual and run from this constructor, so overrides
    /// in a derived class execute before that class's constructor body.
    /// </summary>
    public I3WindowPanel()
    {
      InitWindowButtons();

      InitClientArea();
    }

    #region polymorphism
    public event EventHandler Closed;
    public event EventHandler Maximize;
    public virtual System.Drawing.Size MinSize
    {
      get { return mMinSize; }
      set { mMinSize = value; }
    }

    /// <summary>
    /// True while the panel has focus, between OnEnter and OnLeave, or when
    /// I3Control.GetFocusedControl returns a control from Controls. OnPaint uses it to choose the
    /// caption brush and text colour.
    /// </summary>
    public virtual bool IsActive
    {
      get 
      { 
        if (this.Focused || mIsActive)
          return true;

        return I3Control.GetFocusedControl(this.Controls) != null;
      }
    }

    public bool Attached
    {
      get { return mIsAttached; }

      // Setting true also brings the panel to the front of its parent's z-order; in both cases the
      // attach glyph is refreshed.
      set
      {
        mIsAttached = value;

        if (mIsAttached)
          BringToFront();

        UpdateAttachButton();
      }
    }

    public bool AttachButtonVisible
    {
      get { return mAttachButton.Visible; }
      set 
      { 
        mAttachButton.Visible = value;
        this.Invalidate();
      }
    }

    public bool CloseButtonVisible
    {
      get { return mCloseButton.Visible; }
      set 
      { 
        mCloseButton.Visible = value;
        this.Invalidate();
      }
    }

    public bool MaximizeButtonVisible
    {
      get { return mMaxButton.Visible; }
      set 
      { 
        mMaxButton.Visible = value;
        this.Invalidate();
      }
    }

    /// <summary>
    /// Both status bar and caption visibility shrink the client area, so changing either recomputes
    /// DockPadding before repainting.
    /// </summary>
    public bool StatusBarVisible
    {
      get { return mStatusBarVisible; }
      set 
      { 
        mStatusBarVisible = value;

        UpdateDockPadding();
        Invalidate();
      }
    }

    public bool Resizable
    {
      get { return mResizable; }
      set { mResizable = value; }
    }

    public bool CaptionVisible
    {
      get { return mCaptionVisible; }
      set
      {
        mCaptionVisible = value;
        // don't allow to show an attach button without title
        if (!mCaptionVisible)
          mAttachButton.Visible = false;

        UpdateDockPadding();
        Invalidate();
      }
    }

    [ Localizable(true) ]
    public string Caption
    {
      get { return mCaption; }
      set
      {
        mCaption = value;
        Invalidate();
      }
    }

    [ Localizable(true) ]
    public Image CaptionImage
    {
      get { return mCaptionImage; }
      set
      {
        mCaptionImage = value;
        Invalidate();
      }
    }

    /// <summary>
    /// The setter does not invalidate, so a new font appears at the next repaint.
    /// </summary>
    public Font CaptionFont
    {
      get { return mCaptionFont; }
      set { mCaptionFont = value; }
    }

    /// <summary>
    /// Buttons start hidden, with the inactive caption colour and the current theme's glyph. They
    /// are shown through AttachButtonVisible, CloseButtonVisible and MaximizeButtonVisible.
    /// </summary>
    protected I3Label CreateButton(I3Glyph glyph)
    {
      I3Label button = new I3Label();
      button.BackColor = ThemeManager.Get().GetThemeColor(
        ThemeColor.CaptionInactiveBackground);
      button.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      button.Image = ThemeManager.Get().GetGlyph(glyph);
      button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      button.Visible = false;

      return button;
    }

    protected virtual void InitWindowButtons()
    {
      // attach button
      mAttachButton = CreateButton(I3Glyph.ButtonAttach);
      mAttachButton.Click += new EventHandler(mAttachButton_Click);

      // close button
      mCloseButton = CreateButton(I3Glyph.ButtonClose);
      mCloseButton.Click += new EventHandler(mCloseButton_Click);

      // maximize button
      mMaxButton = CreateButton(I3Glyph.ButtonMaximize);
      mMaxButton.Click += new EventHandler(mMaxButton_Click);

      PlaceWindowButtons();

      // controls
      Controls.Add(mAttachButton);
      Controls.Add(mCloseButton);
      Controls.Add(mMaxButton);
    }

    /// <summary>
    /// The client area starts ControlBorderWidth + 6 in from the edges, which is 8 with the theme
    /// value of 2. For a 300 by 200 panel with both bars: it starts as (8, 8, 285, 190), and the 40
    /// pixel status bar leaves height 150. The caption (4, 4, 292, 20) then moves Y to 25 and
    /// leaves height 130, giving (8, 25, 285, 130).
    /// </summary>
    protected virtual Rectangle GetClientRectangle()
    {
      int controlBorder = 
        ThemeManager.Get().GetThemeMetric(I3Metric.ControlBorderWidth) + 6;

      Rectangle clientBounds = new Rectangle(controlBorder, controlBorder,
                                             this.Width - 2 * controlBorder + 1,
                                             this.Height - controlBorder - 2);

      if (StatusBarVisible)
      {
        Rectangle statusBarBounds = 
          ThemeManager.Get().GetComponentBounds(I3Component.WindowStatusBar, 
                                                this.Bounds);

        clientBounds.Height -= statusBarBounds.Height;
      }

      Rectangle captionBounds = 
        ThemeManager.Get().GetComponentBounds(I3Component.WindowCaption, 
                                              GetControlRectangle());

      if (CaptionVisible)
      {
        clientBounds.Y = captionBounds.Height + captionBounds.Top + 1;
        clientBounds.Height -= captionBounds.Height;
      }

      return clientBounds;
    }

    /// <summary>
    /// Each padding is the margin between the client rectangle and the panel edge; the example
    /// above gives Top 25, Bottom 45, Left 8 and Right 7.
    /// </summary>
    protected void UpdateDockPadding()
    {
      Rectangle clientRect = GetClientRectangle();

      this.DockPadding.Top = clientRect.Top;
      this.DockPadding.Bottom = Height - clientRect.Bottom;

      this.DockPadding.Left = clientRect.Left;
      this.DockPadding.Right = Width - clientRect.Right;
    }

    /// <summary>
    /// A zero width would give a degenerate gradient rectangle, so at least 1 pixel is used. Both
    /// brushes are rebuilt on every resize, and the old ones disposed.
    /// </summary>
    protected void UpdateCaptionBrushes()
    {
      int width = Width == 0 ? 1 : Width;

      Rectangle gradBounds = new Rectangle(0, 0, width, 1);

      Color activeColor = 
        ThemeManager.Get().GetThemeColor(ThemeColor.CaptionActiveBackground);

      Color inactiveColor = 
        ThemeManager.Get().GetThemeColor(ThemeColor.CaptionInactiveBackground);

      if (mActiveCaptionBrush != null)
        mActiveCaptionBrush.Dispose();
      if (mInactiveCaptionBrush != null)
        mInactiveCaptionBrush.Dispose();

      // Angle 0 runs the gradient left to right, from the active colour at x 0 to the inactive
      // colour at the panel width. The inactive caption uses a flat fill instead.
      mActiveCaptionBrush = new LinearGradientBrush(
        gradBounds, activeColor, inactiveColor, 0f);

      mInactiveCaptionBrush = new SolidBrush(inactiveColor);
    }

    /// <summary>
    /// With mAffectParent, the enclosing form toggles between Maximized and Normal and no Maximize
    /// event is raised; otherwise only the event fires.
    /// </summary>
    protected virtual void mMaxButton_Click(object sender, System.EventArgs e)
    {
      if (mAffectParent)
      {
        Form form = FindForm();
        if (form != null)
          form.WindowState = form.WindowState != FormWindowState.Maximized ?
            FormWindowState.Maximized : FormWindowState.Normal;

        return;
      }

      OnMaximize();
    }

    /// <summary>
    /// With mAffectParent, only the parent is hidden and Closed is not raised. Otherwise the panel
    /// hides and leaves its parent's Controls before Closed is raised, so handlers see it already
    /// detached.
    /// </summary>
    protected virtual void mCloseButton_Click(object sender, System.EventArgs e)
    {
      if (mAffectParent)
      {
        if (Parent != null)
          Parent.Visible = false;

        return;
      }

      Hide();
      
      if (Parent != null)
        Parent.Controls.Remove(this);

      OnClose();
    }

    private void mAttachButton_Click(object sender, System.EventArgs e)
    {
      Attached = !Attached;
      UpdateAttachButton();
    }

    protected virtual void UpdateAttachButton()
    {
      if (Attached)
      {
        mAttachButton.Image = 
          ThemeManager.Get().GetGlyph(I3Glyph.ButtonUnattach);

        return;
      }

      mAttachButton.Image = 
        ThemeManager.Get().GetGlyph(I3Glyph.ButtonAttach);
    }

    /// <summary>
    /// Empty hook for derived classes, called from the constructor after the window buttons exist.
    /// </summary>
    protected virtual void InitClientArea()
    {
    }

    /// <summary>
    /// GetComponentBounds reads only the width and height of Bounds, so the caption rectangle here
    /// matches the one GetClientRectangle computes from GetControlRectangle. The caption brushes
    /// are rebuilt because the gradient's width follows the panel width.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
      SetActiveMovingArea(
        ThemeManager.Get().GetComponentBounds(I3Component.WindowCaption, Bounds));
      PlaceWindowButtons();
      UpdateCaptionBrushes();

      base.OnResize (e);
    }

    /// <summary>
    /// Gaining or losing focus flips mIsActive and repaints, so the caption switches between its
    /// active and inactive colours.
    /// </summary>
    protected override void OnEnter(EventArgs e)
    {
      mIsActive = true;
      Invalidate();
      base.OnEnter (e);
    }

    protected override void OnLeave(EventArgs e)
    {
      mIsActive = false; 
      Invalidate();
      base.OnLeave (e);
    }

    /// <summary>
    /// The background is filled first so everything else draws over it, and the border is drawn
    /// last so nothing covers it.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      // background
      Rectangle controlRect = GetControlRectangle();

      ThemeManager.Get().FillControlBackground(e.Graphics, controlRect);
      ThemeManager.Get().SetupGraphics(e.Graphics);

      // Title bar
      if (mCaptionVisible)
      {
        Brush captionBrush = IsActive ? mActiveCaptionBrush : mInactiveCaptionBrush;
        e.Graphics.FillRectangle(captionBrush, mCaptionBarRectangle);

        if (mCaptionImage != null)
          e.Graphics.DrawImage(mCaptionImage, mCaptionImageRectangle);

        ThemeColor color = IsActive ? 
          ThemeColor.CaptionActiveText : ThemeColor.CaptionInactiveText;

        DrawVerticallyCenteredString(mCaption, mCaptionFont, e.Graphics,
          mCaptionBarRectangle, ThemeManager.Get().GetThemeBrush(color));
      }

      // status bar
      if (mStatusBarVisible)
      {
        Rectangle statusRectangle = 
          ThemeManager.Get().GetComponentBounds(I3Component.WindowStatusBar, 
                                                Bounds);

        e.Graphics.FillRectangle(
          ThemeManager.Get().GetThemeBrush(ThemeColor.Back1), statusRectangle);
       
        // For a 200 pixel high panel with a 40 pixel status bar, the separator sits at y 157 and
        // runs from x 2 to Width - 4 with a 2 pixel pen. The pen is created and disposed on every
        // paint.
        int borderWidth = 
          ThemeManager.Get().GetThemeMetric(I3Metric.ControlBorderWidth);

        Pen graphicsPen = new Pen(ThemeManager.Get().GetThemeColor(
          ThemeColor.ControlBorder), borderWidth);

        e.Graphics.DrawLine(graphicsPen, borderWidth, 
          controlRect.Height - statusRectangle.Height - 3, 
          controlRect.Width - 2 * borderWidth,  
          controlRect.Height - statusRectangle.Height - 3);
        graphicsPen.Dispose();
      }

      ThemeManager.Get().DrawControlBorder(e.Graphics, controlRect);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      this.Cursor = Cursors.Default;
      base.OnMouseLeave(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      if (mResizable)
      {
        Cursor = mResizeArea.Contains(new Point(e.X, e.Y)) ?
                 GetResizeCursor() : Cursors.Default;

        if (mIsResizing)
        {
          int xdiff = Cursor.Position.X - mDragOrigin.X;
          int ydiff = Cursor.Position.Y - mDragOrigin.Y;

          // Offsets snap to mGridSize by integer division, which truncates toward zero: with a
          // grid of 10, 27 becomes 20 and -27 becomes -20. mGridSize must not be zero.
          xdiff = (xdiff / mGridSize) * mGridSize;
          ydiff = (ydiff / mGridSize) * mGridSize;

          // Resizing is vertical only: the width stays at mOriginalSize.Width, and the result is
          // then clamped to MinSize.
          Size newsize = new Size(
            mOriginalSize.Width, mOriginalSize.Height + ydiff);

          if (newsize.Height < mMinSize.Height)
            newsize.Height = mMinSize.Height;

          if (newsize.Width < mMinSize.Width)
            newsize.Width = mMinSize.Width;

          // With mAffectParent the parent takes the new size and keeps its location; otherwise the
          // panel itself is resized.
          if (mAffectParent)
            Parent.SetBounds(Parent.Location.X, Parent.Location.Y, 
                             newsize.Width, newsize.Height);                
          else
            Size = newsize;
        } 
      }

      base.OnMouseMove(e);
    }

    protected virtual Cursor GetResizeCursor()
    {
      return Cursors.SizeNS;
    }

    /// <summary>
    /// A press inside mResizeArea on a resizable panel starts a resize from the current Size.
    /// OnMouseMove measures against that size, and OnMouseUp ends the resize.
    /// </summary>
    protected override void OnMouseDown (MouseEventArgs e)
    {
      Point p = new Point(e.X, e.Y);
      if (mResizable && mResizeArea.Contains(p))
      {
        mIsResizing = true;
        mOriginalSize = Size;
        Cursor = GetResizeCursor();
      }
      // A double click on the caption image closes the panel; elsewhere on the caption bar it acts
      // as the maximize button.
      if (e.Clicks == 2)
      {
        // The image rectangle is tested first, so where it overlaps the caption bar a double click
        // closes the panel rather than maximizing it. Both handlers are called with a null sender
        // and null arguments.
        if (mCaptionImageRectangle.Contains(e.X, e.Y))
          mCloseButton_Click(null, null);
        else if (mCaptionBarRectangle.Contains(e.X, e.Y))
          mMaxButton_Click(null, null);
      }
      base.OnMouseDown (e);
    }

    /// <summary>
    /// Any button release ends resizing and restores the default cursor, even when no resize was in
    /// progress.
    /// </summary>
    protected override void OnMouseUp (MouseEventArgs e)
    {
      mIsResizing = false;

      Cursor = Cursors.Default;
      base.OnMouseUp (e);
    }

    /// <summary>
    /// Reached only through mCloseButton_Click when mAffectParent is false.
    /// </summary>
    protected virtual void OnClose()
    {
      if (Closed != null)
        Closed(this, System.EventArgs.Empty);
    }

    protected virtual void OnMaximize()
    {
      if (Maximize != null)
        Maximize(this, System.EventArgs.Empty);
    }

    /// <summary>
    /// Rectangle at the origin with the panel's own size, used for the painting and caption layout;
    /// derived classes can override it.
    /// </summary>
    protected virtual Rectangle GetControlRectangle()
    {
      return new Rectangle(0, 0, Width, Height);
    }

    protected bool mIsAttached;

    protected Size mMinSize;

    // window buttons
    protected I3Label mAttachButton;
    protected I3Label mMaxButton;
    protected I3Label mCloseButton;

    protected Font mCaptionFont;

    protected Image mCaptionImage;
    protected Brush mActiveCaptionBrush;
    protected Brush mInactiveCaptionBrush;
    protected string mCaption;

    protected bool mCaptionVisible;
    protected bool mResizable;
    protected bool mStatusBarVisible;

    protected Rectangle mResizeArea;
    protected bool mIsResizing;
    protected Size mOriginalSize;

    protected Rectangle mCaptionBarRectangle;
    protected Rectangle mCaptionImageRectangle;

    private bool mIsActive;
    protected System.Windows.Forms.Control mFocusedControl;
    #endregion
  }
}

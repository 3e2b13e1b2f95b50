/*
 * Builds a fixed dialog, centred on its parent, with no taskbar entry; the caption controls exist
 * once the base constructor returns, so derived constructors can set their text and image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Codice.I3
{
  /// <summary>
  /// Fixed dialog in the theme's colours with a caption strip docked at the top: the caption
  /// text on the left and an image on the right. Derived dialogs fill both and add their controls
  /// below.
  /// </summary>
  public class BaseDialogForm : Form
  {
    protected I3Panel CaptionPanel;
    protected Label CaptionLabel;
    protected Label CaptionImageLabel;

    public BaseDialogForm()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.CaptionPanel = new I3Panel();
      this.CaptionLabel = new Label();
      this.CaptionImageLabel = new Label();
      this.CaptionPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // CaptionPanel
      // 
      this.CaptionPanel.Controls.Add(this.CaptionLabel);
      this.CaptionPanel.Controls.Add(this.CaptionImageLabel);
      this.CaptionPanel.Dock = DockStyle.Top;
      this.CaptionPanel.Location = new Point(0, 0);
      this.CaptionPanel.Name = "CaptionPanel";
      this.CaptionPanel.Size = new Size(292, 56);
      this.CaptionPanel.TabIndex = 0;
      // 
      // CaptionLabel
      // 
      this.CaptionLabel.Dock = DockStyle.Fill;
      this.CaptionLabel.Font = new Font(this.Font, FontStyle.Bold);
      this.CaptionLabel.Name = "CaptionLabel";
      this.CaptionLabel.TabIndex = 0;
      this.CaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // CaptionImageLabel
      // 
      this.CaptionImageLabel.Dock = DockStyle.Right;
      this.CaptionImageLabel.ImageAlign = ContentAlignment.MiddleCenter;
      this.CaptionImageLabel.Name = "CaptionImageLabel";
      this.CaptionImageLabel.Size = new Size(80, 56);
      this.CaptionImageLabel.TabIndex = 1;
      // 
      // BaseDialogForm
      // 
      this.AutoScaleBaseSize = new Size(5, 13);
      this.BackColor = ThemeManager.Get().GetThemeColor(ThemeColor.FormBody);
      this.ClientSize = new Size(292, 200);
      this.Controls.Add(this.CaptionPanel);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BaseDialogForm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.CaptionPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}

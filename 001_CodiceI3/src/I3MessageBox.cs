/*
 * A dialog form based on BaseDialogForm, with a caption panel and one Ok button, plus static Show
 * overloads shaped like MessageBox.Show. Each shorter overload fills in defaults (empty caption,
 * OK button, no icon, first default button) and forwards to a longer one. The longest overload
 * passes everything to System.Windows.Forms.MessageBox.Show, so these calls display the standard
 * system message box. DisplayWindow shows a given I3MessageBox instance modally, owned by the
 * given window when there is one.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Codice.I3
{
	public class I3MessageBox : Codice.I3.BaseDialogForm
	{
        private Codice.I3.I3Button i3Button1;
        /// <summary>
        /// Designer container. It stays null until components are added, so Dispose releases it
        /// only when it is set.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public I3MessageBox()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: a 384 by 204 client area with the Ok button near the bottom centre. The
		/// SetChildIndex calls fix the z-order of the button and the caption panel.
		/// </summary>
		private void InitializeComponent()
		{
            this.i3Button1 = new Codice.I3.I3Button();
            this.CaptionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CaptionPanel
            // 
            this.CaptionPanel.DockPadding.Left = 5;
            this.CaptionPanel.DockPadding.Right = 5;
            this.CaptionPanel.Name = "CaptionPanel";
            this.CaptionPanel.Size = new System.Drawing.Size(376, 56);
            // 
            // CaptionLabel
            // 
            this.CaptionLabel.Name = "CaptionLabel";
            this.CaptionLabel.Size = new System.Drawing.Size(286, 56);
            // 
            // CaptionImageLabel
            // 
            this.CaptionImageLabel.Location = new System.Drawing.Point(291, 0);
            this.CaptionImageLabel.Name = "CaptionImageLabel";
            // 
            // i3Button1
            // 
            this.i3Button1.BackColor = System.Drawing.Color.Black;
            this.i3Button1.ButtonStyle = Codice.I3.I3ButtonStyle.Regular;
            this.i3Button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.i3Button1.ForeColor = System.Drawing.Color.White;
            this.i3Button1.Location = new System.Drawing.Point(160, 176);
            this.i3Button1.Name = "i3Button1";
            this.i3Button1.Padding = 0;
            this.i3Button1.Size = new System.Drawing.Size(75, 23);
            this.i3Button1.TabIndex = 1;
            this.i3Button1.Text = "Ok";
            this.i3Button1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // I3MessageBox
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(384, 204);
            this.Controls.Add(this.i3Button1);
            this.DockPadding.Left = 4;
            this.DockPadding.Right = 4;
            this.Name = "I3MessageBox";
            this.Controls.SetChildIndex(this.i3Button1, 0);
            this.Controls.SetChildIndex(this.CaptionPanel, 0);
            this.CaptionPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

        #region Show methods
		public static System.Windows.Forms.DialogResult Show(string text)
		{
			return Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.None);
		}

		public static System.Windows.Forms.DialogResult Show(IWin32Window window, string text)
		{
			return Show(window, text, "", MessageBoxButtons.OK, MessageBoxIcon.None);
		}

		public static System.Windows.Forms.DialogResult Show(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
		{
			return Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
		}

		public static System.Windows.Forms.DialogResult Show(IWin32Window window, string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
		{
			return Show(window, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
		}

		public static System.Windows.Forms.DialogResult Show(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon, System.Windows.Forms.MessageBoxDefaultButton defaultButton)
		{
			return Show(null, text, caption, buttons, icon, defaultButton);
		}

		public static System.Windows.Forms.DialogResult Show(IWin32Window window, string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon, System.Windows.Forms.MessageBoxDefaultButton defaultButton)
		{
			return System.Windows.Forms.MessageBox.Show(window, text, caption, buttons, icon, defaultButton);
		}

		private static System.Windows.Forms.DialogResult DisplayWindow(I3MessageBox msgbox, IWin32Window ownerWindow)
		{
			if(ownerWindow == null)
			{
				return msgbox.ShowDialog();
			}
			else
			{
				return msgbox.ShowDialog(ownerWindow);
			}
		}
        #endregion
	}
}

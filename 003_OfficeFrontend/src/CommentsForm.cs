/*
 * Modal dialog that collects a multi-line check-in comment; Enter accepts and Esc cancels through
 * AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OfficeFrontend
{
    /// <summary>
    /// Asks for the check-in comment; OK returns DialogResult.OK, Cancel (or Esc) returns
    /// DialogResult.Cancel and the check-in does not happen.
    /// </summary>
    public class CommentsForm : Form
    {
        private Label commentLabel;
        private TextBox commentTextBox;
        private Button okButton;
        private Button cancelButton;

        public CommentsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text as typed, read after ShowDialog; it is returned whether the dialog was accepted
        /// or cancelled.
        /// </summary>
        public string Comment
        {
            get { return commentTextBox.Text; }
        }

        private void InitializeComponent()
        {
            this.commentLabel = new Label();
            this.commentTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // commentLabel
            // 
            this.commentLabel.AutoSize = true;
            this.commentLabel.Location = new Point(12, 9);
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.Text = "Comment:";
            // 
            // commentTextBox
            // 
            this.commentTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom |
                AnchorStyles.Left | AnchorStyles.Right;
            this.commentTextBox.Location = new Point(12, 28);
            this.commentTextBox.Multiline = true;
            this.commentTextBox.Name = "commentTextBox";
            this.commentTextBox.ScrollBars = ScrollBars.Vertical;
            this.commentTextBox.Size = new Size(360, 100);
            this.commentTextBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(216, 138);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(297, 138);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // CommentsForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(384, 173);
            this.Controls.Add(this.commentLabel);
            this.Controls.Add(this.commentTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommentsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Check in";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

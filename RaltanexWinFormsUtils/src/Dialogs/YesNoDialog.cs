/*
 * Modal dialog that shows a message above Yes and No buttons, and each button's DialogResult
 * closes it with that answer. Enter answers Yes and Escape answers No. The buttons are protected
 * so a subclass can move them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Raltanex.WinFormsUtils.Dialogs
{
    /// <summary>
    /// Modal question that answers Yes or No.
    /// </summary>
    public class YesNoDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblMessage;
        /// <summary>
        /// Protected so that YesNoDoItForAllDialog can move these buttons down to make room for its
        /// check box.
        /// </summary>
        protected Button btnYes;
        protected Button btnNo;

        public YesNoDialog(string message)
        {
            InitializeComponent();
            lblMessage.Text = message;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            lblMessage = new Label();
            btnYes = new Button();
            btnNo = new Button();
            SuspendLayout();
            // 
            // lblMessage
            // 
            lblMessage.Location = new Point(12, 12);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(360, 60);
            // 
            // btnYes
            // 
            btnYes.DialogResult = DialogResult.Yes;
            btnYes.Location = new Point(216, 80);
            btnYes.Name = "btnYes";
            btnYes.Size = new Size(75, 23);
            btnYes.Text = "Yes";
            // 
            // btnNo
            // 
            btnNo.DialogResult = DialogResult.No;
            btnNo.Location = new Point(297, 80);
            btnNo.Name = "btnNo";
            btnNo.Size = new Size(75, 23);
            btnNo.Text = "No";
            // 
            // YesNoDialog
            // 
            AcceptButton = btnYes;
            CancelButton = btnNo;
            ClientSize = new Size(384, 115);
            Controls.Add(lblMessage);
            Controls.Add(btnYes);
            Controls.Add(btnNo);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "YesNoDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Question";
            ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Extends the Yes/No dialog with a Cancel button and a check box, and DoItForAll reads the check
 * box once the dialog has closed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Raltanex.WinFormsUtils.Dialogs
{
    /// <summary>
    /// Modal question that answers Yes, No or Cancel, with a check box that applies the answer
    /// to all the remaining files.
    /// </summary>
    public class YesNoDoItForAllDialog : YesNoDialog
    {
        private CheckBox chBDoItForAll;
        private Button btnCancel;

        public bool DoItForAll
        {
            get { return chBDoItForAll.Checked; }
        }

        public YesNoDoItForAllDialog(string message)
            : base(message)
        {
            // Runs after the base layout, so it can move btnYes and btnNo, enlarge the window and
            // make Escape answer Cancel instead of No.
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            chBDoItForAll = new CheckBox();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // chBDoItForAll
            // 
            chBDoItForAll.AutoSize = true;
            chBDoItForAll.Location = new Point(12, 84);
            chBDoItForAll.Name = "chBDoItForAll";
            chBDoItForAll.Text = "Do it for all";
            // 
            // btnYes, btnNo
            // 
            btnYes.Location = new Point(135, 110);
            btnNo.Location = new Point(216, 110);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(297, 110);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            // 
            // YesNoDoItForAllDialog
            // 
            CancelButton = btnCancel;
            ClientSize = new Size(384, 145);
            Controls.Add(chBDoItForAll);
            Controls.Add(btnCancel);
            Name = "YesNoDoItForAllDialog";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}

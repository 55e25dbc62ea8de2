/*
 * Static shortcuts over MessageBox.Show that give each message a fixed caption and icon for its
 * kind (error, warning, information or question) plus a button set, and return the DialogResult of
 * the button the user chose. The methods ending in Format build the text with string.Format first.
 */
using System.Windows.Forms;


namespace Raltanex.WinFormsUtils
{
    public class MessageBoxUtils
    {
        public static DialogResult ErrorOk(string message)
        {
            return MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Braces in message are read as placeholders, so literal braces must be doubled, and a
        /// placeholder index beyond the length of args throws FormatException.
        /// </summary>
        public static DialogResult ErrorOkFormat(string message, params object[] args)
        {
            return MessageBox.Show(string.Format(message, args), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The result is OK or Cancel; callers compare it with DialogResult.OK to decide whether to
        /// continue.
        /// </summary>
        public static DialogResult ErrorOkCancel(string message)
        {
            return MessageBox.Show(message, "Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
        }

        public static DialogResult WarningOk(string message)
        {
            return MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult WarningOkCancel(string message)
        {
            return MessageBox.Show(message, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }

        public static DialogResult WarningOkCancelFormat(string message, params object[] args)
        {
            return MessageBox.Show(string.Format(message, args), "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }

        public static DialogResult InfoOk(string message)
        {
            return MessageBox.Show(message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// AdvancedListBox uses this for its item-cap notice: "Maximum number of list items is {0}"
        /// with 100 shows "Maximum number of list items is 100".
        /// </summary>
        public static DialogResult InfoOkFormat(string message, params object[] args)
        {
            return MessageBox.Show(string.Format(message, args), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult InfoOkCancel(string message)
        {
            return MessageBox.Show(message, "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
        }

        public static DialogResult InfoOkCancelFormat(string message, params object[] args)
        {
            return MessageBox.Show(string.Format(message, args), "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Three outcomes come back, Yes, No or Cancel, so callers must treat Cancel apart from No.
        /// </summary>
        public static DialogResult QuestionYesNoCancel(string message)
        {
            return MessageBox.Show(message, "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// No Cancel button here, only Yes and No.
        /// </summary>
        public static DialogResult QuestionYesNoFormat(string message, params object[] args)
        {
            return MessageBox.Show(string.Format(message, args), "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult QuestionYesNoCancelFormat(string message, params object[] args)
        {
            return MessageBox.Show(string.Format(message, args), "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// The same OK/Cancel choice as the warning and information variants, shown with the
        /// question caption and icon.
        /// </summary>
        public static DialogResult QuestionOkCancel(string message)
        {
            return MessageBox.Show(message, "Question", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        public static DialogResult QuestionOkCancelFormat(string message, params object[] args)
        {
            return MessageBox.Show(string.Format(message, args), "Question", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }
    }
}

/*
 * Static helpers that find or set the checked radio button among a container's direct child
 * controls, and gather the non-empty text values from one column of a DataGridView.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace Raltanex.WinFormsUtils
{
    public class ControlUtils
    {
        /// <summary>
        /// Only direct children are searched, not nested panels; First throws
        /// InvalidOperationException when no radio is checked, and when several are checked the
        /// earliest in Controls order is returned.
        /// </summary>
        public static RadioButton GetCheckedRadio(Control container)
        {
            var radios = from control in container.Controls.Cast<Control>()
                         where control is RadioButton && ((RadioButton)control).Checked
                         select control;

            return (RadioButton)radios.First();
        }

        /// <summary>
        /// Checks the first radio whose Tag matches and returns true, or false if none does. String
        /// mode calls Tag.ToString(), so each radio scanned before a match needs a non-null Tag;
        /// the other mode compares by reference, so a boxed value matches only the very instance
        /// stored in Tag.
        /// </summary>
        public static bool SetCheckedRadioByTag(Control container, object tag, bool useToStringComparsion)
        {
            Control c;

            if (useToStringComparsion)
                c = container.Controls.Cast<Control>().Where(x => x is RadioButton && x.Tag.ToString() == tag.ToString()).FirstOrDefault();
            else
                c = container.Controls.Cast<Control>().Where(x => x is RadioButton && x.Tag == tag).FirstOrDefault();

            if (c == null)
                return false;

            ((RadioButton)c).Checked = true;

            return true;
        }

        /// <summary>
        /// Cells that are null or whose text is empty are skipped, so the list can be shorter than
        /// Rows.Count.
        /// </summary>
        public static List<string> GetStringListFromGrid(DataGridView dg, int column)
        {
            var resultado = new List<string>();

            foreach (DataGridViewRow row in dg.Rows)
                if (row.Cells[column].Value != null && !string.IsNullOrEmpty(row.Cells[column].Value.ToString()))
                    resultado.Add(row.Cells[column].Value.ToString());

            return resultado;
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Ui
    {
        /// <summary>
        /// Answers the modal dialogs that the next call opens: each time the timer ticks, it checks
        /// the check box or clicks the button with the next text on the newest open form that has
        /// one. The returned queue holds the answers that were not given.
        /// </summary>
        public static Queue<string> Answer(params string[] answers)
        {
            var pending = new Queue<string>(answers);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (pending.Count == 0) { timer.Dispose(); return; }
                foreach (var form in Application.OpenForms.Cast<Form>().Reverse())
                {
                    var control = Find<ButtonBase>(form, b => b.Text.Replace("&", "") == pending.Peek());
                    if (control == null) continue;
                    pending.Dequeue();
                    if (control is CheckBox) ((CheckBox)control).Checked = true;
                    else ((Button)control).PerformClick();
                    return;
                }
            };
            timer.Start();
            return pending;
        }

        public static T Find<T>(Control parent, System.Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                var found = c is T && match((T)c) ? (T)c : Find(c, match);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Raises a control's event as Windows Forms does, through its protected On method.
        /// </summary>
        public static void Raise(Control control, string onMethod, System.EventArgs e)
        {
            typeof(Control).GetMethod(onMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }
    }
}

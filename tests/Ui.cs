using System;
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
        /// Makes the call and takes the steps, in turn, in the modal dialogs that it opens: each time the
        /// timer ticks, the next step is offered the open forms, newest first, until it returns an
        /// action for one. The action runs from that form's message queue, outside the tick, so
        /// that the timer goes on ticking in any dialog the action opens. The returned queue holds
        /// the steps that were not taken. Once all are taken, a dialog still open is closed, so
        /// that a test fails instead of waiting for an answer.
        /// </summary>
        public static Queue<Func<Form, Action>> Run(Action call, params Func<Form, Action>[] steps)
        {
            var pending = new Queue<Func<Form, Action>>(steps);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (pending.Count == 0)
                {
                    var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (dialog != null) dialog.BeginInvoke((Action)dialog.Close);
                    return;
                }
                foreach (var form in Application.OpenForms.Cast<Form>().Reverse())
                {
                    var action = pending.Peek()(form);
                    if (action == null) continue;
                    pending.Dequeue();
                    form.BeginInvoke(action);
                    return;
                }
            };
            timer.Start();
            try
            {
                call();
            }
            finally
            {
                timer.Dispose();
            }
            return pending;
        }

        public static Queue<Func<Form, Action>> Answer(Action call, params string[] answers)
        {
            return Run(call, answers.Select(Press).ToArray());
        }

        /// <summary>
        /// Checks the check box or clicks the button with this text, where the form has one.
        /// </summary>
        public static Func<Form, Action> Press(string text)
        {
            return form =>
            {
                var control = Find<ButtonBase>(form, b => b.Text.Replace("&", "") == text);
                if (control is CheckBox) return () => ((CheckBox)control).Checked = true;
                if (control != null) return ((Button)control).PerformClick;
                return null;
            };
        }

        public static T Get<T>(Control parent, string name) where T : Control
        {
            return Find<T>(parent, c => c.Name == name);
        }

        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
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
        public static void Raise(Control control, string onMethod, EventArgs e)
        {
            typeof(Control).GetMethod(onMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }
    }
}

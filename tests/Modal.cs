using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Syncfusion.WinForms.Controls;
using Xunit;

// WinForms under Mono crashes in fontconfig when two test classes make forms at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Answers the message boxes and file dialogs that a call opens, in order, from a WinForms
    /// timer, and keeps each one's "caption|message". One it has no answer for is cancelled.
    /// </summary>
    internal static class Modal
    {
        public static List<string> Answer(Action call, params Action<Form>[] answers)
        {
            List<string> seen = new List<string>();
            List<Form> known = Application.OpenForms.Cast<Form>().ToList();
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !known.Contains(f) && !(f is SfForm) && f.Visible);
                    if (form == null) return;
                    known.Add(form);
                    FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    seen.Add(form.Text + "|" + message?.GetValue(form));
                    Action<Form> answer = queue.Count > 0 ? queue.Dequeue() : Click(DialogResult.Cancel);
                    form.BeginInvoke(answer, form);
                };
                timer.Start();
                call();
            }
            return seen;
        }

        public static Action<Form> Click(DialogResult result)
        {
            return form => form.DialogResult = result;
        }

        public static T Find<T>(Control root, Func<T, bool> match) where T : Control
        {
            return root.Controls.Cast<Control>().Select(c => c as T != null && match((T)c) ? (T)c : Find(c, match)).FirstOrDefault(c => c != null);
        }
    }
}

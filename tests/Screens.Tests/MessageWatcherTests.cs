using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI.Messaging;

namespace Screens.Tests
{
    /// <summary>
    /// Answers the message boxes the screens open while a step runs: each one's text is kept and
    /// the box is closed with the given answer (OK unless told otherwise).
    /// </summary>
    public sealed class MessageWatcher : IDisposable
    {
        private readonly Timer timer = new Timer();
        private readonly DialogResult answer;

        public MessageWatcher()
            : this(DialogResult.OK)
        {
        }

        public MessageWatcher(DialogResult answer)
        {
            this.answer = answer;
            Messages = new List<string>();
            timer.Interval = 200;
            timer.Tick += OnTick;
            timer.Start();
        }

        public List<string> Messages { get; private set; }

        private void OnTick(object sender, EventArgs e)
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => (f is ILMessageBox || f is ILWinMessageBox) && f.Visible).ToList())
            {
                Control[] memo = box.Controls.Find("memoMessage", true);
                Messages.Add(box.Text + ": " + (memo.Length > 0 ? memo[0].Text : string.Empty));
                // The answer is given by its button, as a click gives it.
                Button button = Controls(box).OfType<Button>().FirstOrDefault(b => b.Visible && b.DialogResult == answer);
                if (button != null)
                {
                    button.PerformClick();
                }
                else
                {
                    box.DialogResult = answer;
                }
            }
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Controls(child))
                {
                    yield return grandChild;
                }
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}

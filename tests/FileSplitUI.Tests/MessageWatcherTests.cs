using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI.Messaging;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// Answers the message boxes the screens open while a step runs: each one's text is kept and
    /// the box is closed with the given answer (OK unless told otherwise).
    /// </summary>
    public sealed class MessageWatcher : IDisposable
    {
        private readonly Timer timer = new Timer();
        private readonly Func<string, DialogResult> answer;

        public MessageWatcher()
            : this(DialogResult.OK)
        {
        }

        public MessageWatcher(DialogResult answer)
            : this(text => answer)
        {
        }

        /// <summary>
        /// Each box is answered by what the function gives for its title and text.
        /// </summary>
        public MessageWatcher(Func<string, DialogResult> answer)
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
            foreach (ILMessageBox box in Application.OpenForms.OfType<ILMessageBox>().Where(f => f.Visible).ToList())
            {
                Control[] header = box.Controls.Find("labelHeader", true);
                Control[] memo = box.Controls.Find("memoMessage", true);
                string message = box.Text + ": " + (header.Length > 0 && !string.IsNullOrEmpty(header[0].Text) ? header[0].Text + "\n" : string.Empty)
                    + (memo.Length > 0 ? memo[0].Text : string.Empty);
                Messages.Add(message);
                box.DialogResult = answer(message);
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}

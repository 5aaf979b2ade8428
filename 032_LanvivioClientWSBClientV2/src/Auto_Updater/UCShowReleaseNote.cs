/*
 * A WPF control that builds its own content in code: a stack panel inside a scroll viewer that
 * shows a vertical bar only when it is needed. SetReleaseNotes rebuilds the panel from a
 * dictionary. Each key becomes a bold heading, and each string in its list becomes an indented,
 * wrapping line that starts with a bullet.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Lanvivio.Client.WSBClientV2.Auto_Updater
{
    /// <summary>
    /// Lists the release notes of the newer versions in the update dialog: each version as a
    /// heading followed by its notes.
    /// </summary>
    public class UCShowReleaseNote : UserControl
    {
        private readonly StackPanel notesPanel;

        public UCShowReleaseNote()
        {
            this.notesPanel = new StackPanel();
            ScrollViewer scrollViewer = new ScrollViewer();
            scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            scrollViewer.Content = this.notesPanel;
            this.Content = scrollViewer;
        }

        /// <param name="releaseNotes">Notes by version number</param>
        public void SetReleaseNotes(Dictionary<string, List<string>> releaseNotes)
        {
            // Cleared first so that each call replaces the earlier notes; a null dictionary leaves
            // the panel empty.
            this.notesPanel.Children.Clear();
            if (releaseNotes == null)
            {
                return;
            }

            // No sorting is done, so headings appear in the order in which the dictionary
            // enumerates its entries.
            foreach (KeyValuePair<string, List<string>> release in releaseNotes)
            {
                // A version with a null or empty list gets no heading at all.
                if (release.Value == null || release.Value.Count == 0)
                {
                    continue;
                }

                TextBlock versionText = new TextBlock();
                versionText.Text = release.Key;
                versionText.FontWeight = FontWeights.Bold;
                versionText.Margin = new Thickness(0, 6, 0, 2);
                this.notesPanel.Children.Add(versionText);

                foreach (string note in release.Value)
                {
                    TextBlock noteText = new TextBlock();
                    noteText.Text = "\u2022 " + note;
                    noteText.TextWrapping = TextWrapping.Wrap;
                    // The left indent of 12 sets the notes apart from the heading above them.
                    noteText.Margin = new Thickness(12, 0, 0, 2);
                    this.notesPanel.Children.Add(noteText);
                }
            }
        }
    }
}

// Finds MERGEFIELD fields in WordprocessingML for the Aspose.Words MailMerge stand-in.
namespace Aspose.Words.MailMerging
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Wordprocessing;

    /// <summary>
    /// A merge field: a simple field (w:fldSimple) or the runs of a complex field, from its begin
    /// mark to its end mark.
    /// </summary>
    internal class MergeField
    {
        private readonly List<OpenXmlElement> elements = new List<OpenXmlElement>();
        private RunProperties properties;

        private MergeField()
        {
        }

        internal string Name { get; private set; }

        /// <summary>
        /// The first element of the field.
        /// </summary>
        internal OpenXmlElement Anchor
        {
            get { return this.elements[0]; }
        }

        /// <summary>
        /// Returns the merge fields under root in document order.
        /// </summary>
        internal static List<MergeField> Scan(OpenXmlElement root)
        {
            List<MergeField> found = new List<MergeField>();
            Stack<Open> open = new Stack<Open>();
            foreach (OpenXmlElement element in root.Descendants())
            {
                SimpleField simple = element as SimpleField;
                if (simple != null)
                {
                    string name = ParseName(simple.Instruction);
                    if (name != null)
                    {
                        MergeField field = new MergeField { Name = name, properties = simple.Descendants<RunProperties>().FirstOrDefault() };
                        field.elements.Add(simple);
                        found.Add(field);
                    }

                    continue;
                }

                Run run = element as Run;
                if (run == null || run.Ancestors<SimpleField>().Any())
                {
                    continue;
                }

                FieldChar mark = run.GetFirstChild<FieldChar>();
                if (mark != null && mark.FieldCharType != null && mark.FieldCharType.Value == FieldCharValues.Begin)
                {
                    open.Push(new Open(found.Count));
                }

                if (open.Count == 0)
                {
                    continue;
                }

                foreach (Open field in open)
                {
                    field.Runs.Add(run);
                }

                Open top = open.Peek();
                if (mark == null)
                {
                    FieldCode code = run.GetFirstChild<FieldCode>();
                    if (code != null && !top.Separated)
                    {
                        top.Instruction.Append(code.Text);
                    }
                    else if (top.Separated && top.Properties == null)
                    {
                        top.Properties = run.RunProperties;
                    }
                }
                else if (mark.FieldCharType != null && mark.FieldCharType.Value == FieldCharValues.Separate)
                {
                    top.Separated = true;
                }
                else if (mark.FieldCharType != null && mark.FieldCharType.Value == FieldCharValues.End)
                {
                    open.Pop();
                    string name = ParseName(top.Instruction.ToString());
                    if (name != null)
                    {
                        MergeField field = new MergeField { Name = name, properties = top.Properties ?? top.Runs[0].RunProperties };
                        field.elements.AddRange(top.Runs);
                        found.Insert(top.Index, field);
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Replaces the field with a run holding the text, formatted like the field's result.
        /// </summary>
        internal void Replace(string text)
        {
            Run run = new Run();
            if (this.properties != null)
            {
                run.RunProperties = (RunProperties)this.properties.CloneNode(true);
            }

            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                {
                    run.Append(new Break());
                }

                run.Append(new Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
            }

            this.Anchor.InsertBeforeSelf(run);
            foreach (OpenXmlElement element in this.elements)
            {
                if (element.Parent != null)
                {
                    element.Remove();
                }
            }
        }

        /// <summary>
        /// Returns the field name of a MERGEFIELD instruction, or null for other fields.
        /// </summary>
        private static string ParseName(string instruction)
        {
            string text = (instruction ?? string.Empty).Trim();
            if (!text.StartsWith("MERGEFIELD", System.StringComparison.OrdinalIgnoreCase) || text.Length == 10 || !char.IsWhiteSpace(text[10]))
            {
                return null;
            }

            text = text.Substring(10).TrimStart();
            if (text.StartsWith("\""))
            {
                int close = text.IndexOf('"', 1);
                return close > 0 ? text.Substring(1, close - 1) : text.Substring(1);
            }

            int space = text.IndexOfAny(new[] { ' ', '\t', '\\' });
            return space > 0 ? text.Substring(0, space) : text;
        }

        /// <summary>
        /// A complex field whose end mark has not been reached yet.
        /// </summary>
        private class Open
        {
            internal Open(int index)
            {
                this.Index = index;
                this.Runs = new List<Run>();
                this.Instruction = new StringBuilder();
            }

            internal int Index { get; private set; }

            internal List<Run> Runs { get; private set; }

            internal StringBuilder Instruction { get; private set; }

            internal bool Separated { get; set; }

            internal RunProperties Properties { get; set; }
        }
    }
}

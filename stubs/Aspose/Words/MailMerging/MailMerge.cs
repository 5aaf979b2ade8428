// Stands in for Aspose.Words.MailMerging.MailMerge: merge fields filled from a DataTable.
namespace Aspose.Words.MailMerging
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Packaging;
    using DocumentFormat.OpenXml.Wordprocessing;

    /// <summary>
    /// Mail merge over the document's WordprocessingML.
    /// </summary>
    public class MailMerge
    {
        private const string RegionStart = "TableStart:";
        private const string RegionEnd = "TableEnd:";
        private readonly Aspose.Words.Document document;

        internal MailMerge(Aspose.Words.Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// What is removed from the merged document.
        /// </summary>
        public MailMergeCleanupOptions CleanupOptions
        {
            get { return this.document.CleanupOptions; }
            set { this.document.CleanupOptions = value; }
        }

        /// <summary>
        /// Returns the names of the merge fields in document order (body, then headers and
        /// footers), duplicates included.
        /// </summary>
        public string[] GetFieldNames()
        {
            List<string> names = new List<string>();
            using (MemoryStream stream = new MemoryStream())
            {
                stream.Write(this.document.Package, 0, this.document.Package.Length);
                using (WordprocessingDocument word = WordprocessingDocument.Open(stream, false))
                {
                    foreach (OpenXmlPartRootElement root in Roots(word.MainDocumentPart))
                    {
                        names.AddRange(MergeField.Scan(root).Select(field => field.Name));
                    }
                }
            }

            return names.ToArray();
        }

        /// <summary>
        /// Repeats the document once for each row, each copy starting on a new page, and fills
        /// its merge fields with the row's values (matched to column names without regard to case).
        /// Fields with no matching column are left in place.
        /// </summary>
        public void Execute(DataTable table)
        {
            if (table.Rows.Count == 0)
            {
                return;
            }

            using (MemoryStream stream = new MemoryStream())
            {
                stream.Write(this.document.Package, 0, this.document.Package.Length);
                using (WordprocessingDocument word = WordprocessingDocument.Open(stream, true))
                {
                    if (word.DocumentType == WordprocessingDocumentType.Template)
                    {
                        word.ChangeDocumentType(WordprocessingDocumentType.Document);
                    }

                    MainDocumentPart main = word.MainDocumentPart;
                    Body body = main.Document.Body;
                    SectionProperties last = body.Elements<SectionProperties>().LastOrDefault();
                    List<OpenXmlElement> template = body.ChildElements.Where(element => element != last).ToList();
                    if (last == null)
                    {
                        last = new SectionProperties();
                    }

                    body.RemoveAllChildren();
                    for (int row = 0; row < table.Rows.Count; row++)
                    {
                        List<OpenXmlElement> copy = template.Select(element => element.CloneNode(true)).ToList();
                        SectionProperties end = (SectionProperties)last.CloneNode(true);
                        if (row < table.Rows.Count - 1)
                        {
                            Paragraph holder = copy.LastOrDefault() as Paragraph;
                            if (holder == null || holder.Descendants<SectionProperties>().Any())
                            {
                                holder = new Paragraph();
                                copy.Add(holder);
                            }

                            if (holder.ParagraphProperties == null)
                            {
                                holder.ParagraphProperties = new ParagraphProperties();
                            }

                            holder.ParagraphProperties.Append(end);
                        }
                        else
                        {
                            copy.Add(end);
                        }

                        foreach (OpenXmlElement element in copy)
                        {
                            Fill(element, table, table.Rows[row]);
                        }

                        if (row > 0)
                        {
                            SectionProperties first = copy.Select(element => element as SectionProperties ?? element.Descendants<SectionProperties>().FirstOrDefault()).First(found => found != null);
                            first.RemoveAllChildren<SectionType>();
                            first.PrependChild(new SectionType { Val = SectionMarkValues.NextPage });
                        }

                        CopyHeadersAndFooters(main, copy, table, table.Rows[row]);
                        body.Append(copy);
                    }

                    if ((this.CleanupOptions & MailMergeCleanupOptions.RemoveUnusedRegions) != 0)
                    {
                        RemoveRegions(body);
                    }

                    main.Document.Save();
                }

                this.document.Package = stream.ToArray();
            }
        }

        private static IEnumerable<OpenXmlPartRootElement> Roots(MainDocumentPart main)
        {
            yield return main.Document;
            foreach (HeaderPart header in main.HeaderParts)
            {
                yield return header.Header;
            }

            foreach (FooterPart footer in main.FooterParts)
            {
                yield return footer.Footer;
            }
        }

        /// <summary>
        /// Replaces each merge field that has a column with a run holding the value.
        /// </summary>
        private static void Fill(OpenXmlElement root, DataTable table, DataRow row)
        {
            foreach (MergeField field in MergeField.Scan(root))
            {
                DataColumn column = table.Columns.Cast<DataColumn>().FirstOrDefault(candidate => string.Equals(candidate.ColumnName, field.Name, StringComparison.OrdinalIgnoreCase));
                if (column != null)
                {
                    object value = row[column];
                    field.Replace(value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value));
                }
            }
        }

        /// <summary>
        /// Gives a copy its own headers and footers when they hold merge fields.
        /// </summary>
        private static void CopyHeadersAndFooters(MainDocumentPart main, List<OpenXmlElement> copy, DataTable table, DataRow row)
        {
            List<HeaderFooterReferenceType> references = copy.SelectMany(element => element.Descendants<HeaderFooterReferenceType>()).ToList();
            foreach (HeaderFooterReferenceType reference in references)
            {
                OpenXmlPart part = main.GetPartById(reference.Id);
                if (!MergeField.Scan(part.RootElement).Any())
                {
                    continue;
                }

                OpenXmlPart added = part is HeaderPart ? (OpenXmlPart)main.AddNewPart<HeaderPart>() : main.AddNewPart<FooterPart>();
                using (Stream data = part.GetStream())
                {
                    added.FeedData(data);
                }

                foreach (IdPartPair child in part.Parts)
                {
                    added.AddPart(child.OpenXmlPart, child.RelationshipId);
                }

                Fill(added.RootElement, table, row);
                added.RootElement.Save();
                reference.Id = main.GetIdOfPart(added);
            }
        }

        /// <summary>
        /// Removes each region (from a TableStart:Name field to the matching TableEnd:Name field)
        /// left after the merge: the table rows it spans, or else the body blocks it spans.
        /// </summary>
        private static void RemoveRegions(Body body)
        {
            List<MergeField> fields = MergeField.Scan(body);
            foreach (MergeField start in fields.Where(field => field.Name.StartsWith(RegionStart, StringComparison.OrdinalIgnoreCase)))
            {
                string name = start.Name.Substring(RegionStart.Length);
                MergeField end = fields.Skip(fields.IndexOf(start) + 1).FirstOrDefault(field => string.Equals(field.Name, RegionEnd + name, StringComparison.OrdinalIgnoreCase));
                if (end == null || start.Anchor.Parent == null)
                {
                    continue;
                }

                TableRow startRow = start.Anchor.Ancestors<TableRow>().FirstOrDefault();
                TableRow endRow = end.Anchor.Ancestors<TableRow>().FirstOrDefault();
                OpenXmlElement from;
                OpenXmlElement to;
                if (startRow != null && endRow != null && startRow.Parent == endRow.Parent)
                {
                    from = startRow;
                    to = endRow;
                }
                else
                {
                    from = start.Anchor.Ancestors().Last(ancestor => ancestor.Parent == body);
                    to = end.Anchor.Ancestors().Last(ancestor => ancestor.Parent == body);
                }

                OpenXmlElement current = from;
                while (current != null)
                {
                    OpenXmlElement next = current == to ? null : current.NextSibling();
                    current.Remove();
                    current = next;
                }
            }
        }
    }
}

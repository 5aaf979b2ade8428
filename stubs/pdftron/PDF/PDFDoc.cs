// Stands in for PDFTron's pdftron.PDF.PDFDoc: a PDF document opened from a file or made new.
namespace pdftron.PDF
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using pdftron.Common;
    using pdftron.SDF;
    using PdfSharp.Pdf;
    using PdfSharp.Pdf.IO;
    using PdfPigDocument = UglyToad.PdfPig.PdfDocument;

    /// <summary>
    /// A PDF document. Pages are kept and written with PDFsharp; the text of a page is read with
    /// PdfPig from the file the page came from.
    /// </summary>
    public class PDFDoc : IDisposable
    {
        private readonly byte[] sourceBytes;
        private readonly List<Page> pages = new List<Page>();
        private PdfDocument document;
        private PdfPigDocument textDocument;
        private PdfDocument importDocument;
        private byte[] currentBytes;
        private bool passwordRequired;

        /// <summary>
        /// Creates a new document without pages.
        /// </summary>
        public PDFDoc()
        {
            this.document = new PdfDocument();
        }

        /// <summary>
        /// Opens a PDF file. The file is read whole and is not kept open.
        /// </summary>
        public PDFDoc(string filepath)
        {
            try
            {
                this.sourceBytes = File.ReadAllBytes(filepath);
            }
            catch (Exception ex)
            {
                throw new PDFNetException("Cannot open file " + filepath + ": " + ex.Message, ex);
            }

            this.currentBytes = this.sourceBytes;
            try
            {
                // A document that only has an owner password opens for reading and copying pages.
                this.document = PdfReader.Open(new MemoryStream(this.sourceBytes), PdfDocumentOpenMode.Modify, this.AskPassword);
                if (this.document == null)
                {
                    this.passwordRequired = false;
                    this.document = PdfReader.Open(new MemoryStream(this.sourceBytes), PdfDocumentOpenMode.Import, this.AskPassword);
                }
            }
            catch (Exception ex)
            {
                if (!this.passwordRequired)
                {
                    throw new PDFNetException("Cannot read " + filepath + " as a PDF document: " + ex.Message, ex);
                }

                return;
            }

            if (this.document == null)
            {
                return;
            }

            for (int i = 0; i < this.document.PageCount; i++)
            {
                this.pages.Add(new Page(this, this.document.Pages[i], this, i + 1));
            }
        }

        /// <summary>
        /// Ways of inserting pages.
        /// </summary>
        public enum InsertFlag
        {
            e_none = 0
        }

        /// <summary>
        /// Opens the document's security with the default (empty) password. Returns false when
        /// the document needs a password.
        /// </summary>
        public bool InitSecurityHandler()
        {
            return this.document != null;
        }

        public int GetPageCount()
        {
            return this.Pages.Count;
        }

        /// <summary>
        /// Returns the page with the given number (the first is 1), or null when there is none.
        /// </summary>
        public Page GetPage(int page_number)
        {
            if (page_number < 1 || page_number > this.Pages.Count)
            {
                return null;
            }

            return this.Pages[page_number - 1];
        }

        /// <summary>
        /// Returns an iterator that starts on the first page.
        /// </summary>
        public PageIterator GetPageIterator()
        {
            return new PageIterator(this.Pages);
        }

        /// <summary>
        /// Copies pages of other documents into this one; the copies are added with PagePushBack.
        /// </summary>
        public ArrayList ImportPages(ArrayList pages)
        {
            ArrayList imported = new ArrayList();
            foreach (Page page in pages)
            {
                imported.Add(new Page(this, page));
            }

            return imported;
        }

        /// <summary>
        /// Adds a page at the end of the document. A page of another document is copied in.
        /// </summary>
        public void PagePushBack(Page page)
        {
            this.InsertPage(this.Pages.Count, page);
        }

        /// <summary>
        /// Copies pages start_page to end_page (numbered from 1, both included) of src_doc in front
        /// of page insert_before_page_number; any number outside this document adds them at the end.
        /// </summary>
        public void InsertPages(int insert_before_page_number, PDFDoc src_doc, int start_page, int end_page, InsertFlag flag)
        {
            int position = insert_before_page_number >= 1 && insert_before_page_number <= this.Pages.Count ? insert_before_page_number - 1 : this.Pages.Count;
            for (int i = start_page; i <= end_page; i++)
            {
                Page page = src_doc.GetPage(i);
                if (page == null)
                {
                    throw new PDFNetException("The source document has no page " + i + ".");
                }

                this.InsertPage(position++, page);
            }
        }

        /// <summary>
        /// Writes the document to a file.
        /// </summary>
        public void Save(string path, SDFDoc.SaveOptions flags)
        {
            byte[] bytes = this.GetBytes();
            try
            {
                File.WriteAllBytes(path, bytes);
            }
            catch (Exception ex)
            {
                throw new PDFNetException("Cannot write " + path + ": " + ex.Message, ex);
            }
        }

        public SDFDoc GetSDFDoc()
        {
            return new SDFDoc(this);
        }

        /// <summary>
        /// Returns the document catalog (/Root).
        /// </summary>
        public Obj GetRoot()
        {
            return new Obj(this.Document.Internals.Catalog, this);
        }

        /// <summary>
        /// Returns the first top-level outline item; it is not valid when there are none.
        /// </summary>
        public Bookmark GetFirstBookmark()
        {
            Obj outlines = this.GetRoot().FindObj("Outlines");
            return new Bookmark(outlines == null ? null : outlines.FindObj("First"));
        }

        public void Close()
        {
            if (this.document != null)
            {
                this.document.Dispose();
            }

            if (this.importDocument != null)
            {
                this.importDocument.Dispose();
            }

            if (this.textDocument != null)
            {
                this.textDocument.Dispose();
            }

            this.textDocument = null;
            this.importDocument = null;
        }

        public void Dispose()
        {
            this.Close();
        }

        internal PdfDocument Document
        {
            get
            {
                if (this.document == null)
                {
                    throw new PDFNetException("The document is password protected.");
                }

                return this.document;
            }
        }

        internal List<Page> Pages
        {
            get
            {
                PdfDocument opened = this.Document;
                return this.pages;
            }
        }

        /// <summary>
        /// Returns the document as it would be saved now.
        /// </summary>
        internal byte[] GetBytes()
        {
            if (this.currentBytes == null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    try
                    {
                        this.Document.Save(stream, false);
                    }
                    catch (PDFNetException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        throw new PDFNetException("Cannot write the document: " + ex.Message, ex);
                    }

                    this.currentBytes = stream.ToArray();
                }
            }

            return this.currentBytes;
        }

        /// <summary>
        /// Marks the document as changed, so it is written again when next saved or copied from.
        /// </summary>
        internal void Changed()
        {
            this.currentBytes = null;
            if (this.importDocument != null)
            {
                this.importDocument.Dispose();
                this.importDocument = null;
            }
        }

        /// <summary>
        /// Returns the text layer of the file this document was opened from.
        /// </summary>
        internal PdfPigDocument TextDocument
        {
            get
            {
                if (this.textDocument == null)
                {
                    this.textDocument = PdfPigDocument.Open(this.sourceBytes, new UglyToad.PdfPig.ParsingOptions { UseLenientParsing = true, SkipMissingFonts = true });
                }

                return this.textDocument;
            }
        }

        private void AskPassword(PdfPasswordProviderArgs args)
        {
            this.passwordRequired = true;
            args.Abort = true;
        }

        private void InsertPage(int position, Page page)
        {
            Page source = page.ImportedFrom ?? page;
            PDFDoc sourceDoc = source.Doc;
            int index = sourceDoc.Pages.IndexOf(source);
            if (index < 0)
            {
                throw new PDFNetException("The page is not part of its document.");
            }

            if (sourceDoc.importDocument == null)
            {
                sourceDoc.importDocument = PdfReader.Open(new MemoryStream(sourceDoc.GetBytes()), PdfDocumentOpenMode.Import);
            }

            PdfPage added = this.Document.Pages.Insert(position, sourceDoc.importDocument.Pages[index]);
            this.pages.Insert(position, new Page(this, added, source.TextDoc, source.TextPageNumber));
            this.Changed();
        }
    }
}

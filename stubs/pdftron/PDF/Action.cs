// Stands in for PDFTron's pdftron.PDF.Action: an action dictionary (what a link or outline item does).
namespace pdftron.PDF
{
    using System;
    using pdftron.SDF;
    using PdfSharp.Pdf;

    /// <summary>
    /// An action. It is not valid when the link or outline item has none.
    /// </summary>
    public class Action
    {
        private readonly Obj obj;

        public Action(Obj obj)
        {
            this.obj = obj;
        }

        /// <summary>
        /// Action kinds told apart by this library.
        /// </summary>
        public enum Type
        {
            e_GoToR,
            e_Launch,
            e_SubmitForm,
            e_Unknown
        }

        /// <summary>
        /// Creates an action that opens the file and goes to page page_num (the first is 1).
        /// </summary>
        public static Action CreateGotoRemote(FileSpec file, int page_num)
        {
            PdfDocument owner = file.Doc.Document;
            PdfDictionary action = NewAction(owner, "/GoToR", file);
            action.Elements["/D"] = new PdfArray(owner, new PdfInteger(Math.Max(page_num - 1, 0)), new PdfName("/Fit"));
            return new Action(new Obj(action, file.Doc));
        }

        /// <summary>
        /// Creates an action that sends the form to the URL of the file specification.
        /// </summary>
        public static Action CreateSubmitForm(FileSpec url)
        {
            return new Action(new Obj(NewAction(url.Doc.Document, "/SubmitForm", url), url.Doc));
        }

        public bool IsValid()
        {
            return this.obj != null && this.obj.Dictionary != null;
        }

        /// <summary>
        /// Returns the kind of action, from its /S entry.
        /// </summary>
        public new Type GetType()
        {
            PdfName kind = this.IsValid() ? Obj.Lookup(this.obj.Dictionary, "S") as PdfName : null;
            switch (kind == null ? string.Empty : kind.Value)
            {
                case "/GoToR":
                    return Type.e_GoToR;
                case "/Launch":
                    return Type.e_Launch;
                case "/SubmitForm":
                    return Type.e_SubmitForm;
                default:
                    return Type.e_Unknown;
            }
        }

        public Obj GetSDFObj()
        {
            return this.obj;
        }

        internal static Action Of(Obj holder)
        {
            return new Action(holder.FindObj("A"));
        }

        private static PdfDictionary NewAction(PdfDocument owner, string kind, FileSpec file)
        {
            PdfDictionary action = new PdfDictionary(owner);
            action.Elements["/Type"] = new PdfName("/Action");
            action.Elements["/S"] = new PdfName(kind);
            action.Elements["/F"] = file.GetSDFObj().Item;
            return action;
        }
    }
}

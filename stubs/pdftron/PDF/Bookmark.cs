// Stands in for PDFTron's pdftron.PDF.Bookmark: an outline (bookmark) item.
namespace pdftron.PDF
{
    using pdftron.SDF;

    /// <summary>
    /// An outline item. It is not valid past the last item of a level.
    /// </summary>
    public class Bookmark
    {
        private readonly Obj obj;

        internal Bookmark(Obj obj)
        {
            this.obj = obj;
        }

        public bool IsValid()
        {
            return this.obj != null && this.obj.Dictionary != null;
        }

        public Bookmark GetNext()
        {
            return new Bookmark(this.obj.FindObj("Next"));
        }

        public bool HasChildren()
        {
            return this.obj.FindObj("First") != null;
        }

        public Bookmark GetFirstChild()
        {
            return new Bookmark(this.obj.FindObj("First"));
        }

        public Action GetAction()
        {
            return Action.Of(this.obj);
        }

        public void SetAction(Action action)
        {
            this.obj.Dictionary.Elements["/A"] = action.GetSDFObj().Item;
            this.obj.Doc.Changed();
        }

        public void RemoveAction()
        {
            this.obj.Dictionary.Elements.Remove("/A");
            this.obj.Doc.Changed();
        }
    }
}

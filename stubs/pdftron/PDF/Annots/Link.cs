// Stands in for PDFTron's pdftron.PDF.Annots.Link: a link annotation.
namespace pdftron.PDF.Annots
{
    using pdftron.SDF;

    /// <summary>
    /// A link annotation and its action.
    /// </summary>
    public class Link : Annot
    {
        public Link(Obj d)
            : base(d)
        {
        }

        public Action GetAction()
        {
            return Action.Of(this.GetSDFObj());
        }

        public void SetAction(Action action)
        {
            this.GetSDFObj().Dictionary.Elements["/A"] = action.GetSDFObj().Item;
            this.GetSDFObj().Doc.Changed();
        }

        public void RemoveAction()
        {
            this.GetSDFObj().Dictionary.Elements.Remove("/A");
            this.GetSDFObj().Doc.Changed();
        }
    }
}

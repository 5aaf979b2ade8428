/*
 * Defines a DevExpress progress-bar editor registered under the name TextProgressBarControl. The
 * static constructors of the control and of its repository item both call the registration, so the
 * editor entry exists before either type is used. The typed Properties lets callers reach the
 * repository item directly. When a cell is printed or exported, GetBrick draws it as a bitmap with
 * a gradient bar sized from EditValue as a percentage, then the display text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraPrinting;

namespace Lanvivio.Client.WSBClientV2.LinkedFolder
{
    public class TextProgressBarControl : ProgressBarControl
    {
        static TextProgressBarControl()
        {
            RepositoryItemTextProgressBarControl.RegisterTextProgressBarControl();
        }

        public TextProgressBarControl()
            : base()
        {
        }
        
        /// <summary>
        /// Returns the same string as TextProgressBarControlName, which is the key used for
        /// registration.
        /// </summary>
        public override string EditorTypeName
        {
            get { return "TextProgressBarControl"; }
        }

        /// <summary>
        /// The cast holds because registration pairs this control with
        /// RepositoryItemTextProgressBarControl.
        /// </summary>
        public new RepositoryItemTextProgressBarControl Properties
        {
            get { return (RepositoryItemTextProgressBarControl)base.Properties; }
        }

        [UserRepositoryItem("RegisterTextProgressBarControl")]
        public class RepositoryItemTextProgressBarControl : RepositoryItemProgressBar
        {
            static RepositoryItemTextProgressBarControl()
            {
                RegisterTextProgressBarControl();
            }

            public RepositoryItemTextProgressBarControl()
                : base()
            {
            }

            public override IVisualBrick GetBrick(PrintCellHelperInfo info)
            {
                Bitmap bmp = new Bitmap(info.Rectangle.Width, info.Rectangle.Height);
                Graphics g = System.Drawing.Graphics.FromImage(bmp);
                g.FillRectangle(new SolidBrush(Color.White), info.Rectangle);
                ImageBrick brick = new ImageBrick(BorderSide.None, 0, Color.Transparent, Color.Transparent);
                int width = Convert.ToInt32(info.Rectangle.Width * Convert.ToDouble(info.EditValue) / 100);
                if (width > 0)
                {
                    // The vertical (90°) LightBlue-to-White gradient runs from the left edge
                    // across the computed width and the full height.
                    g.FillRectangle(new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, width, info.Rectangle.Height), Color.LightBlue, Color.White, 90f, true), new System.Drawing.Rectangle(0, 0, width, info.Rectangle.Height));
                    // The image is attached only here, so at zero or negative progress the brick
                    // has no image.
                    brick.Image = bmp;
                }
                g.DrawString(info.DisplayText, info.Appearace.Font, new SolidBrush(Color.Black), new PointF(0, 0));
                brick.Rect = info.Rectangle;
                return brick;
            }

            public const string TextProgressBarControlName = "TextProgressBarControl";


            public override string EditorTypeName
            {
                get { return TextProgressBarControlName; }
            }

            public static void RegisterTextProgressBarControl()
            {
                // Ties the name to the control, repository item, view info and painter types.
                // DevExpress uses this entry to create the editor.
                EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(TextProgressBarControlName, typeof(TextProgressBarControl), typeof(RepositoryItemTextProgressBarControl),
                    typeof(MyProgressBarViewInfo), new ProgressBarPainter(), true));
            }
        }

        public class MyProgressBarViewInfo : ProgressBarViewInfo
        {
            public MyProgressBarViewInfo(RepositoryItem item)
                : base(item)
            {
            }
        }
    }
}

/*
 * Staged form of a local file. It keeps the file size and fills a workspace document either as a
 * placeholder or from the local file's size, extension and path. It can also overwrite an existing
 * placeholder document that already holds its index.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Preprocess
{
    [Serializable]
    public class StagedDocument : StagedContent
    {
        private long size;

        public long Size
        {
            get { return size; }
            set { size = value; }
        }

        public StagedDocument(StagedRoot root)
            : base(root)
        {

        }


        public override void Construct(LocalInfo localInfo)
        {
            base.Construct(localInfo);
            // Construct only works for a LocalFileInfo; the cast throws for any other kind.
            this.size = ((LocalFileInfo)localInfo).Size;
        }

        protected override AbstractContent CreatePeer(AbstractWorkspace workspace)
        {
            AbstractDocument peer = CreateEmptyPeer(workspace) as AbstractDocument;

            if (IsPlaceHolder)
            {
                peer.setDisplayType("Placeholder");
                peer.Name = "PlaceHolder";
                peer.setSize(0);
            }
            else
            {
                UpdatePeer(peer);
            }

            return peer;
        }

        public void UpdatePeer(AbstractDocument doc)
        {
            doc.setSize(size);
            doc.setMimeType(((LocalFileInfo)LocalInfo).Ext);
            // All dots are removed before the display-type lookup, so an extension ".pdf" becomes
            // "pdf".
            string extension = doc.MimeType.Replace(".", "");
            doc.setDisplayType(ExtensionToDisplayType.GetExtensionToDisplayType(extension));
            doc.setLastUpdatedDate(DateTime.Now);

            doc.SysFilePath = LocalInfo.Path;
        }

        public override AbstractContent CreateEmptyPeer(AbstractWorkspace workspace)
        {
            return workspace.ObjectFactory.createDocument(workspace);
        }

        protected override void IngestOverridePlaceHolder()
        {
            // This content replaces an existing placeholder
            // We want to ensure that we update the placeholder
            if (!this.IsPlaceHolder && this.ProcessStatus.indexStatus == IndexStatus.INDEX_TAKEN)
            {
                AbstractContent target = this.ProcessStatus.targetPeer;

                if (target is AbstractDocument && target.DisplayType == "Placeholder")
                {
                    this.UpdatePeer(target as AbstractDocument);
                    target.Name = this.Name;
                    // Set to Updated rather than Added, because the existing peer is reused.
                    target.setStatus(ChangeStatus.Updated);
                    target.MarkDirty();

                    if (LocalInfo != null)
                    {
                        this.LocalInfo.IsIngested = true;
                    }
                }
            }
        }
    }
}

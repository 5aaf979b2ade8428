/*
 * Synchronizes amendment-voting tranche data from incoming AVTrancheGroup records onto the
 * workspace's user groups. It also offers helpers to find a folder by path and to prepare a
 * document download. Each record is matched to a group by name, and that group's tranche is
 * updated or created. Tranche-wide fields then go to other groups whose "Group Type" custom field
 * reads "Lender", and each touched tranche and group gets a ChangeStatus mark. Folder lookup walks
 * a backslash-separated path down from the top-level folders, and the download helper builds a
 * display file name.
 */
namespace Lanvivio.Platform.ObjectImpl
{
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.AmendmentVoting;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Interface.CustomFields;
    using Lanvivio.Platform.ObjectImpl.AmendmentVoting;
    using System;
    using System.Runtime.Serialization;

    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace, IBusinessObject, ISerializable
    {
        /// <summary>
        /// Records whose GroupName matches no workspace group are skipped without notice. Every
        /// path returns default(WSBResponse), so the outcome shows only in the changed groups and
        /// tranches.
        /// </summary>
        public Lanvivio.Common.WSBResponse SynchronizeTrancheGroups(AVTrancheGroup[] avTrancheGroups)
        {
            WSBResponse response = default(WSBResponse);
            foreach (AVTrancheGroup group in avTrancheGroups)
            {
                WorkspaceUserGroup workspaceUserGroupByName = this.GetWorkspaceUserGroupByName(group.GroupName);
                if (workspaceUserGroupByName != null)
                {
                    // Looks up the group's tranche by TrancheName. A non-null result takes the
                    // update path, which ends in continue; null falls through to creating a new
                    // tranche.
                    Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup trancheDetails = (Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup) workspaceUserGroupByName.GetTrancheDetails(group.TrancheName);
                    if (trancheDetails != null)
                    {
                        trancheDetails.ConvertedCommitmentAmt = group.ConvertedCommitmentAmt;
                        trancheDetails.Currency = group.Currency;
                        trancheDetails.CurrencyConversionPercent = group.CurrencyConversionPercent;
                        // GroupName is taken from the matched workspace group rather than the
                        // incoming record, so the tranche keeps the name as stored on the group.
                        trancheDetails.GroupName = workspaceUserGroupByName.GroupDetails.GroupName;
                        trancheDetails.ProposedCommitmentAmt = group.ProposedCommitmentAmt;
                        trancheDetails.TotalCommitmentAmt = group.TotalCommitmentAmt;
                        trancheDetails.TrancheCommitmentAmt = group.TrancheCommitmentAmt;
                        trancheDetails.TrancheName = group.TrancheName;
                        trancheDetails.TrancheID = group.TrancheID;
                        trancheDetails.TrancheStatus = group.TrancheStatus;
                        trancheDetails.VotingPercentage = group.VotingPercentage;
                        // The tranche is marked Updated and its owning group UpdateGroupTranche,
                        // so both levels carry a change status.
                        trancheDetails.setStatus(ChangeStatus.Updated);
                        workspaceUserGroupByName.setStatus(ChangeStatus.UpdateGroupTranche);
                        IWorkspaceUserGroup[] workspaceGroups = this.GetWorkspaceGroups(false);
                        if ((workspaceGroups != null) && (workspaceGroups.Length > 0))
                        {
                            // Every other group is visited. Only those that already hold a tranche
                            // of the same name and are tagged as lenders receive the shared
                            // fields. Groups without that tranche get none on this update path.
                            foreach (WorkspaceUserGroup userGroup in Array.FindAll<WorkspaceUserGroup>(workspaceGroups as WorkspaceUserGroup[], g => !(g.GroupDetails.GroupName == group.GroupName)))
                            {
                                Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup userGroupTranche = (Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup) userGroup.GetTrancheDetails(group.TrancheName);
                                if (userGroupTranche != null)
                                {
                                    ICustomFieldValue[] customFields = userGroup.CustomFields;
                                    if (customFields != null && customFields.Length > 0)
                                    {
                                        foreach (ICustomFieldValue value2 in customFields)
                                        {
                                            // Label and value are trimmed and upper-cased before
                                            // comparing, so a field labelled " group type " with
                                            // value "Lender" matches. Only the four tranche-wide
                                            // fields are copied. The group's own commitment
                                            // amounts, currency and voting percentage are left as
                                            // they are.
                                            if ((value2.CustomField.Label.Trim().ToUpper() == "GROUP TYPE") && (value2.FieldValue.Trim().ToUpper() == "LENDER"))
                                            {
                                                userGroupTranche.TotalCommitmentAmt = group.TotalCommitmentAmt;
                                                userGroupTranche.TrancheID = group.TrancheID;
                                                userGroupTranche.TrancheName = group.TrancheName;
                                                userGroupTranche.TrancheStatus = group.TrancheStatus;
                                                userGroup.setStatus(ChangeStatus.UpdateGroupTranche);
                                            }
                                        }
                                        continue;
                                    }
                                }
                            }
                        }
                        continue;
                    }
                    // No tranche of this name exists yet, so a full copy of the incoming record is
                    // created, marked Added and attached to the matched group.
                    Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup tranche = new Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup {
                        ConvertedCommitmentAmt = group.ConvertedCommitmentAmt,
                        Currency = group.Currency,
                        CurrencyConversionPercent = group.CurrencyConversionPercent,
                        GroupName = workspaceUserGroupByName.GroupDetails.GroupName,
                        ProposedCommitmentAmt = group.ProposedCommitmentAmt,
                        TotalCommitmentAmt = group.TotalCommitmentAmt,
                        TrancheCommitmentAmt = group.TrancheCommitmentAmt,
                        TrancheID = group.TrancheID,
                        TrancheName = group.TrancheName,
                        TrancheStatus = group.TrancheStatus,
                        VotingPercentage = group.VotingPercentage
                    };
                    tranche.setStatus(ChangeStatus.Added);
                    workspaceUserGroupByName.AddTranche(tranche);
                    workspaceUserGroupByName.setStatus(ChangeStatus.UpdateGroupTranche);
                    IWorkspaceUserGroup[] allWorkspaceGroups = this.GetWorkspaceGroups(false);
                    if ((allWorkspaceGroups != null) && (allWorkspaceGroups.Length > 0))
                    {
                        // Every other group that lacks a tranche with this name and is tagged as a
                        // lender then receives a placeholder tranche.
                        foreach (WorkspaceUserGroup current in Array.FindAll<WorkspaceUserGroup>(allWorkspaceGroups as WorkspaceUserGroup[], g => !(g.GroupDetails.GroupName == workspaceUserGroupByName.GroupDetails.GroupName)))
                        {
                            if ((Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup) current.GetTrancheDetails(group.TrancheName) == null)
                            {
                                ICustomFieldValue[] customFields = current.CustomFields;
                                if (customFields != null && customFields.Length > 0)
                                {
                                    foreach (ICustomFieldValue value3 in customFields)
                                    {
                                        if ((value3.CustomField.Label.Trim().ToUpper() == "GROUP TYPE") && (value3.FieldValue.Trim().ToUpper() == "LENDER"))
                                        {
                                            // The placeholder carries only the tranche-wide fields
                                            // and the receiving group's name, while per-group
                                            // amounts, currency, conversion percent and voting
                                            // percentage stay null. Reusing the tranche variable
                                            // leaves the matched group's tranche untouched, since
                                            // that one was already added.
                                            tranche = new Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup {
                                                ConvertedCommitmentAmt = new double?(),
                                                Currency = null,
                                                CurrencyConversionPercent = new double?(),
                                                GroupName = current.GroupDetails.GroupName,
                                                ProposedCommitmentAmt = new double?(),
                                                TotalCommitmentAmt = group.TotalCommitmentAmt,
                                                TrancheCommitmentAmt = new double?(),
                                                TrancheID = group.TrancheID,
                                                TrancheName = group.TrancheName,
                                                TrancheStatus = group.TrancheStatus,
                                                VotingPercentage = new double?()
                                            };
                                            tranche.setStatus(ChangeStatus.Added);
                                            current.AddTranche(tranche);
                                            current.setStatus(ChangeStatus.UpdateGroupTranche);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return response;
        }

        public void ClearDownloadDocumentsFlag()
        {
            // Resets OnlyDocumentLoaded to false and changes no other state.
            this.OnlyDocumentLoaded = false;
        }

        /// <summary>
        /// Resolves a backslash-separated path to a folder, comparing each segment without regard
        /// to case. Returns null when the path is null or empty, when there are no top-level
        /// folders, or when any segment has no matching folder.
        /// </summary>
        public IFolder GetMatchingFolderFromFolderName(string folderPath)
        {
            IFolder matchingFolder = null;
            if (!string.IsNullOrEmpty(folderPath))
            {
                string[] arrFolderPath = folderPath.Split(new char[] { '\\' });
                if ((arrFolderPath != null) && (arrFolderPath.Length > 0))
                {
                    int counter = 0;
                    IFolder[] topLevelFolders = this.getTopLevelFolders();
                    if ((topLevelFolders != null) && (topLevelFolders.Length > 0))
                    {
                        matchingFolder = Array.Find<IFolder>(topLevelFolders, p => string.Compare(p.getName(), arrFolderPath[counter], true) == 0);
                        while (matchingFolder != null)
                        {
                            // For "Legal\Drafts", the first Find matched a top-level "legal" at
                            // segment 0. Counter becomes 1 and that folder's contents are searched
                            // for "Drafts". Counter then becomes 2, which passes the last index 1,
                            // so the loop breaks and returns Drafts.
                            counter++;
                            if (counter > (arrFolderPath.Length - 1))
                            {
                                break;
                            }
                            IContent[] contentl = matchingFolder.GetFolderContents();
                            // A folder with no contents cannot hold the next segment, so the
                            // lookup ends with null.
                            if ((contentl == null) || (contentl.Length <= 0))
                            {
                                matchingFolder = null;
                                break;
                            }
                            // The predicate reads counter at the time Find runs, so it compares
                            // against the current segment. Only IFolder entries qualify, so a
                            // document with the segment's name is not matched. A miss yields null
                            // and ends the loop.
                            matchingFolder = (IFolder) Array.Find<IContent>(contentl, p => ((p is IFolder) && (string.Compare(p.getName(), arrFolderPath[counter], true) == 0)));
                        }
                    }
                }
            }
            return matchingFolder;
        }

        /// <summary>
        /// Builds the file name offered for download and wraps it with the workspace ID and the
        /// document's current ID, size and version number. A null document yields null.
        /// </summary>
        public IDownloadDocumentResponse InitializeDocumentDownload(IDocument document)
        {
            IDownloadDocumentResponse response = null;
            if (document != null)
            {
                string name = document.getName();
                // The extension is appended only when the name does not already end with it. With
                // extension ".pdf", "Report" becomes "Report.pdf" and "Report.pdf" is left as is.
                // EndsWith here is case-sensitive, so "Report.PDF" becomes "Report.PDF.pdf".
                if (!string.IsNullOrEmpty(document.Extension) && !name.EndsWith(document.Extension))
                {
                    name = name + document.Extension;
                }
                // An indexed document with a non-empty index gets that index and a space in front
                // of its name, so index "3.1" turns "Report.pdf" into "3.1 Report.pdf".
                if (document.Indexer.IsIndexed && (!string.IsNullOrEmpty(document.Indexer.Index) && (document.Indexer.Index.Length > 0)))
                {
                    name = document.Indexer.Index + " " + name;
                }
                response = new DownloadDocumentResponse(this.getWorkSpaceID(), document.CurrentID, name, document.Size, document.VersionNumber);
            }
            return response;
        }
    }
}

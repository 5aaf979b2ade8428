/*
 * Walks a DealGroup and gathers the Compare() result of each object in it into one flat list. The
 * order is each organization followed by its contacts, then each deal followed by its tranche
 * details and their allocation items, then the commentaries. A null list or a null allocation item
 * is skipped rather than treated as an error. CompareResult carries the object id plus one flag
 * per kind of change.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform
{


	public class DealGroupComparer
	{	
		private IList<CompareResult> compareResultList;
		public DealGroupComparer()
		{
		}

		public IList<CompareResult> CompareDealGroup(Lanvivio.Platform.ObjectImpl.DealGroup dealGroup)
		{

			 // The list is replaced on every call, so results from an earlier group are not mixed
			 // in. For example, one organization with two contacts, plus one deal with one tranche
			 // that has an allocation item and no commentaries, gives 1+2+1+1+1 = 6 results.
			 compareResultList = new List<CompareResult>();

			try
			{

				if (dealGroup.CrmOrganizationList != null)
				{
					foreach (Lanvivio.Platform.ObjectImpl.CrmOrganization group in dealGroup.CrmOrganizationList)
					{
						CompareResult result = group.Compare();
						compareResultList.Add(result);

						if (group.CrmContactList != null)
						{
							foreach (Lanvivio.Platform.ObjectImpl.CrmContact contact in group.CrmContactList)
							{
								CompareResult result2 = contact.Compare();
								compareResultList.Add(result2);
							}
						}

					}
				}


				//compare the deal objects
				if (dealGroup.DealList != null)
				{
					foreach (Lanvivio.Platform.ObjectImpl.Deal deal in dealGroup.DealList)
					{
                        CompareResult result = deal.Compare();
                        compareResultList.Add(result);

						if (deal.TrancheDetailList != null)
						{
							foreach (Lanvivio.Platform.ObjectImpl.TrancheDetail trancheDetail in deal.TrancheDetailList)
							{

								CompareResult result2 = trancheDetail.Compare();
								compareResultList.Add(result2);

								if (trancheDetail.TrancheAllocationItem != null)
								{
									CompareResult result3 = trancheDetail.TrancheAllocationItem.Compare();
									compareResultList.Add(result3);
								}

							}
						}
					}
				}

				
				//compare the commenatry objects 
				if (dealGroup.CommentaryList != null)
				{
					foreach (Lanvivio.Platform.ObjectImpl.Commentary commenatry in dealGroup.CommentaryList)
					{
						CompareResult result = commenatry.Compare();
						compareResultList.Add(result);
					}
				}

			}
			catch (Exception ex)
			{
				// Any failure, including a null dealGroup, goes to the shared exception handler
				// and is then rethrown, so a caller never receives a partial list.
				ILCException.HandleException(ex);
				throw ex;
			}

			return compareResultList;

		}

	}

	[Serializable]
	public class CompareResult
	{
        private Lanvivio.Common.BusinessObject.ObjectId objId;
        /// <summary>
        /// All flags start false, and nothing in this class stops several of them from being true
        /// at once.
        /// </summary>
        private bool m_isNew, m_isDeleted, m_isMoved, m_isChanged, m_isTrancheChanged, m_isCopied, m_isPermissionChanged, m_isReOrdered;

        public Lanvivio.Common.BusinessObject.ObjectId ObjId
        {
            get { return objId; }
            set { objId = value; }
        }

        public bool IsNew
        {
            get { return m_isNew; }
            set { m_isNew = value; }
        }

        public bool IsDeleted
        {
            get { return m_isDeleted; }
            set { m_isDeleted = value; }
        }

        public bool IsMoved
        {
            get { return m_isMoved; }
            set { m_isMoved = value; }
        }

        public bool IsChanged
        {
            get { return m_isChanged; }
            set { m_isChanged = value; }
        }

        public bool IsTranchesRelationChanged
        {
            get { return m_isTrancheChanged; }
            set { m_isTrancheChanged = value; }
        }

        public bool IsCopied
        {
            get { return m_isCopied; }
            set { m_isCopied = value; }
        }

        public bool IsPermissionChanged
        {
            get { return m_isPermissionChanged; }
            set { m_isPermissionChanged = value; }
        }

        public bool IsReOrdered
        {
            get { return m_isReOrdered; }
            set { m_isReOrdered = value; }
        }

        public CompareResult()
        {

        }

        /// <summary>
        /// The parameterless constructor leaves ObjId null until the property is set.
        /// </summary>
        public CompareResult( Lanvivio.Common.BusinessObject.ObjectId id)
        {
            objId = id;
        }
	}

}

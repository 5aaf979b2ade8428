/*
 * Serializable action that bundles search inputs for a document criteria list: an array of
 * business objects, a query string, a date format string and a flag for including placeholders.
 * Each is exposed through a plain property.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetDocumentCriteriaList : AbstractAction
    {
        /// <summary>
        /// Null until set and held by reference. Each element must be serializable for the action
        /// to serialize.
        /// </summary>
        private IBusinessObject[] searchObjs;
        private string queryString;
        /// <summary>
        /// Stored as given. Nothing here checks that it is a usable format pattern.
        /// </summary>
        private string dateFormat;
        /// <summary>
        /// Defaults to false, so placeholders stay excluded unless a caller sets the flag.
        /// </summary>
        private bool includePlaceholders;
        public WorkspaceActionGetDocumentCriteriaList(ObjectId id)
            : base(id)
        {
        }

        public IBusinessObject[] SearchObjs
        {
            get { return searchObjs; }
            set { searchObjs = value; }
        }

        public string QueryString
        {
            get { return queryString; }
            set { queryString = value; }
        }

        public string DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; }
        }

        public bool IncludePlaceholders
        {
            get { return includePlaceholders; }
            set { includePlaceholders = value; }
        }
    }
}

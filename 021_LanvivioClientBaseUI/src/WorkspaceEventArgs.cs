using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.BaseUI
{
    /// <summary>
    /// Cancel works as an output: SetPathPresenter sets it to report that saving or switching was
    /// cancelled.
    /// </summary>
    public class WorkspaceEventArgs : System.EventArgs 
    {
        #region Fields
        /// <summary>
        /// The parameterless constructor leaves allowExchangeSelection false, while the
        /// one-argument constructor sets it true.
        /// </summary>
        IWorkspace currentWorkSpace;
        IBusinessObject businessObject;
        private bool cancel;
        private bool allowExchangeSelection;

        #endregion
        #region Constructor
		/// <summary>
        /// Create our own WorkspaceEventArgs 
		/// </summary>
		public WorkspaceEventArgs()
		{
		}

		/// <summary>
		/// Create our own WorkspaceEventArgs for a workspace
		/// </summary>
		/// <param name="workspace">The workspace being passed</param>
		public WorkspaceEventArgs(IWorkspace workspace)
		{
			this.currentWorkSpace = workspace;

            // By default always show exchange selection
            this.allowExchangeSelection = true;
		}

        /// <summary>
        /// Create our own WorkspaceEventArgs for some specific workspace
        /// </summary>
        public WorkspaceEventArgs(IWorkspace workspace, bool allowExchangeSelection)
        {
            this.currentWorkSpace = workspace;
            this.allowExchangeSelection = allowExchangeSelection;
        }
        #endregion
		#region Properties

		/// <summary>
		/// Gets or sets the current work space.
		/// </summary>
		/// <value>The current work space.</value>
		public IWorkspace CurrentWorkSpace
		{
			get { return currentWorkSpace; }
			set { currentWorkSpace = value; }
		}

		/// <summary>
		/// Gets or sets the cancel.
		/// </summary>
		/// <value>The cancel.</value>
		public bool Cancel
		{
			get { return cancel; }
			set { cancel = value; }
		}

		/// <summary>
		/// SetPathPresenter.SaveWorkspace takes a non-null BusinessObject to mean the prompt is
		/// shown while closing.
		/// </summary>
		public IBusinessObject BusinessObject
		{
			get { return businessObject; }
			set { businessObject = value; }
		}

        /// <summary>
        /// Read-only, so its value is fixed by the constructor used.
        /// </summary>
        public bool AllowExchangeSelection
        {
            get { return allowExchangeSelection; }
        }

        #endregion
    }
}

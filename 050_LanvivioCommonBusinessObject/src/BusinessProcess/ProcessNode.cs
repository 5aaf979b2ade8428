using System;
using System.Security.Permissions;

namespace Lanvivio.Common.BusinessObject.BusinessProcess
{
    /// <summary>
    /// Business Process Node
    /// </summary>
    [Serializable()]
    public class ProcessNode
    {
        
		/// <summary>
		/// Each node is a plain value holder; nothing here checks ids, order or whether a node is
		/// the initiator.
		/// </summary>
		private string _clientContract;
		/// <summary>
		/// Gets/Sets Client Contract
		/// </summary>
		public string ClientContract
		{
			get { return _clientContract; }
			set { _clientContract = value; }
		}

		/// <summary>
		/// ConfigOrder is a string separate from the integer Order, and nothing here keeps the two
		/// in step.
		/// </summary>
		private string _configOrder;
		/// <summary>
		/// Gets/Sets ConfigOrder
		/// </summary>
		public string ConfigOrder
		{
			get { return _configOrder; }
			set { _configOrder = value; }
		}

		private bool _isInitiatorNode;
		/// <summary>
		/// Gets/Sets IsInitiatorNode
		/// </summary>
		public bool IsInitiatorNode
		{
			get { return _isInitiatorNode; }
			set { _isInitiatorNode = value; }
		}

		private string _nodeDescriptionId;
		/// <summary>
		/// Gets/Sets NodeDescriptionId
		/// </summary>
		public string NodeDescriptionId
		{
			get { return _nodeDescriptionId; }
			set { _nodeDescriptionId = value; }
		}

		private string _nodeDescriptorType;
		/// <summary>
		/// Gets/Sets NodeDescriptorType
		/// </summary>
		public string NodeDescriptorType
		{
			get { return _nodeDescriptorType; }
			set { _nodeDescriptorType = value; }
		}

		private string _nodeId;
		/// <summary>
		/// Gets/Sets NodeId
		/// </summary>
		public string NodeId
		{
			get { return _nodeId; }
			set { _nodeId = value; }
		}

		private string _nodeName;
		/// <summary>
		/// Gets/Sets NodeName
		/// </summary>
		public string NodeName
		{
			get { return _nodeName; }
			set { _nodeName = value; }
		}

	
		/// <summary>
		/// Order defaults to 0 when unset, so unset nodes sort ahead of numbered ones.
		/// </summary>
		private int _order;
		/// <summary>
		/// Gets/Sets Order
		/// </summary>
		public int Order
		{
			get { return _order; }
			set { _order = value; }
		}
        
    }
}

/*
 * Holds a tag's collection id, tag id, name and leaf flag in fields on a proxy keyed by the
 * ObjectId given to AbstractProxy. None of its members calls send, so reading and writing them
 * never reaches the server.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface.Tags;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.Tags
{
	[Serializable()]
	public class TagProxy : AbstractProxy, ITag
	{
		public TagProxy(ObjectId id)
            : base(id) { }

		private string collectionId;
		public string CollectionId
		{
			get
			{
				return this.collectionId;
			}
			set
			{
				this.collectionId = value;
			}
		}

		private string tagId;
		public string TagId
		{
			get
			{
				return this.tagId;
			}
			set
			{
				this.tagId = value;
			}
		}

		private string name;
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		private bool isLeaf;
		public bool IsLeaf
		{
			get
			{
				return this.isLeaf;
			}
			set
			{
				this.isLeaf = value;
			}
		}
	}
}

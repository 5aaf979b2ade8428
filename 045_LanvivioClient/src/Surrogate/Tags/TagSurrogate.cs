using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface.Tags;

/// <summary>
/// TagSurrogate class.
/// </summary>
namespace Lanvivio.Client.Surrogate.Tags
{
	/// <summary>
	/// Read-only view of a tag. Every property forwards to the core on each access and nothing is
	/// cached.
	/// </summary>
	public class TagSurrogate : AbstractSurrogate,ITag
	{
		/// <summary>
		/// No constructor takes a core, so the core must be set through the base class before any
		/// property is read.
		/// </summary>
		public TagSurrogate()
		{
		}

		#region Internal Operations
		/// <summary>
		/// Returns null when the core is not an ITag, and each getter then throws
		/// NullReferenceException.
		/// </summary>
		private ITag getCore()
		{
			return this.core as ITag;
		}
		#endregion

		/// <summary>
		/// Gets the collection id for the tag.
		/// </summary>
		/// <value>The collection id.</value>
		public string CollectionId
		{
			get
			{
				return getCore ().CollectionId;
			}
		}

		/// <summary>
		/// Gets the id for the tag.
		/// </summary>
		/// <value>The id.</value>
		public string TagId
		{
			get
			{
				return getCore ().TagId;
			}
		}

		/// <summary>
		/// Gets the name of the tag.
		/// </summary>
		/// <value>The name .</value>
		public string Name
		{
			get
			{
				return getCore().Name;
			}
		}

        /// <summary>
        /// Gets whether the tag node is a Leaf
        /// </summary>
        public bool IsLeaf
        {
            get
            {
                // Comes straight from the core. This surrogate does not derive it from child tags.
                return getCore().IsLeaf;
            }
        }

	}
}

namespace Lanvivio.Platform.ObjectImpl
{
	using System;
	using Lanvivio.Common.BusinessObject;

	/// <summary>
	/// Holds the id of a business object.
	/// </summary>
	[Serializable]
	public class ObjectRecord
	{
		
		private ObjectId id;

		/// <summary>
		/// The id is stored as given and may be null.
		/// </summary>
		public ObjectRecord(ObjectId id)
		{
			this.id = id;
		}

		public ObjectId getObjectId()
		{
			return this.id;
		}
	}
}

/*
 * Serializable row of raw document-access data for one group or user. It holds identity, access
 * level, print and view counts, viewed version, view and alert timestamps, an alert failure count
 * and an error code. Properties map one-to-one onto private fields with no checks, and the class
 * implements IDisposable through the standard Dispose pattern.
 */
using System;

namespace Lanvivio.Common.BusinessObject
{
	[Serializable()]
	public class DocumentAccessReportRawEntry : IDisposable
	{
		private string groupId;
		private string userId;
		private string descriptor;
		private string groupType;
		private string access;
		/// <summary>
		/// Counters are long values and start at zero.
		/// </summary>
		private long printed;
		private long viewed;
		/// <summary>
		/// Timestamps are nullable, so a missing date stays null instead of defaulting to
		/// DateTime.MinValue.
		/// </summary>
		private DateTime? viewedOn;
		private long viewedVersion;
		private DateTime? firstViewedOn;
		private DateTime? lastViewedOn;

		private DateTime? firstAlert;
		private DateTime? lastAlert;

		private long alertFailure;
		private string errorCode;

		public string GroupId { get { return this.groupId; } set { this.groupId = value; } }
		public string UserId { get { return this.userId; } set { this.userId = value; } }
		public string Descriptor { get { return this.descriptor; } set { this.descriptor = value; } }
		public string GroupType { get { return this.groupType; } set { this.groupType = value; } }
		public string Access { get { return this.access; } set { this.access = value; } }
		public long Printed { get { return this.printed; } set { this.printed = value; } }
		public long Viewed { get { return this.viewed; } set { this.viewed = value; } }
		public DateTime? ViewedOn { get { return this.viewedOn; } set { this.viewedOn = value; } }
		public long ViewedVersion { get { return this.viewedVersion; } set { this.viewedVersion = value; } }
		public DateTime? FirstViewedOn { get { return this.firstViewedOn; } set { this.firstViewedOn = value; } }
		public DateTime? LastViewedOn { get { return this.lastViewedOn; } set { this.lastViewedOn = value; } }
		
		public DateTime? FirstAlert { get { return this.firstAlert; } set { this.firstAlert = value; } }
		public DateTime? LastAlert { get { return this.lastAlert; } set { this.lastAlert = value; } }

		public long AlertFailure { get { return this.alertFailure; } set { this.alertFailure = value; } }
		public string ErrorCode { get { return this.errorCode; } set { this.errorCode = value; } }

		/// <summary>
		/// Runs Dispose(true) and then suppresses finalization; derived classes put their cleanup
		/// in an override of the protected virtual Dispose(bool).
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}

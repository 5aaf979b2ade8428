/*
 * Drives the sync queue end to end. Each test builds its own online, registered deal group and
 * stages a change on it. It then finds the resulting sync job by the group's id, queues it with
 * AddToQueue, and polls its status until the manager's queue thread finishes it. The shared
 * SynchronizationManager is pointed at a RecordingCommunicator whose Calls, Sent and
 * ServiceRejects let the tests see what was sent and force rejections. Two more tests cover a
 * commentary round trip through BinaryFormatter and the levels into which CRM contact creates are
 * grouped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// A deal the user adds to the deal group is staged as a sync job, queued, and sent by the
    /// manager's queue thread through the Arc communicator.
    /// </summary>
    [Collection("Platform")]
    public class SyncQueueTests
    {
        /// <summary>
        /// Static and bumped with Interlocked.Increment in every constructor, so each test instance
        /// gets a distinct DealGroupID (the first is 7101). This keeps the Single lookup in
        /// StageNewDeal from matching a job left by another test.
        /// </summary>
        private static long nextDealGroupId = 7100;

        private readonly RecordingCommunicator service = new RecordingCommunicator();
        private readonly DealGroup dealGroup;

        /// <summary>
        /// xUnit builds a new instance per test, so sign-in, communicator wiring and a fresh deal
        /// group happen before every test. The communicator is set before any job is queued.
        /// </summary>
        public SyncQueueTests()
        {
            PlatformProgram.SignIn("dana.whitfield@northbank.example");
            SynchronizationManager.Instance.SetArcCommunicator(service.Communicator);
            dealGroup = new DealGroup();
            dealGroup.DealGroupID = Interlocked.Increment(ref nextDealGroupId);
            dealGroup.InternalOrgName = "Northbank Capital";
            // The group is taken online and registered in the object registry before any sync call
            // is made on it.
            dealGroup.online();
            dealGroup.register(ObjectRegistry.getInstance().NextRegionId);
        }

        /// <summary>
        /// Adds the deal, commits it with UpdateDealGroup, which must succeed, then expects exactly
        /// one job in the manager's list with this group's id. Single fails the test if there are
        /// none or several.
        /// </summary>
        private SyncJob StageNewDeal(string dealName)
        {
            dealGroup.SynchronizeDeal(new DMSDealDetails { DealName = dealName, Currency = "USD" });
            Assert.Equal(Response.Success, dealGroup.UpdateDealGroup());
            return SynchronizationManager.Instance.GetSyncJobList()
                .Cast<SyncJob>()
                .Single(job => job.DealGroupID == dealGroup.DealGroupID);
        }

        /// <summary>
        /// Polls every 100 ms for up to 30 seconds while the job is Ready or Updating. Any other
        /// status ends the wait, and the final assert fails the test on a timeout instead of
        /// letting it hang.
        /// </summary>
        private static void WaitUntilFinished(SyncJob job)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (clock.Elapsed < TimeSpan.FromSeconds(30)
                && (job.hasStatus(SyncJobStatus.Ready) || job.hasStatus(SyncJobStatus.Updating)))
            {
                Thread.Sleep(100);
            }
            Assert.False(job.hasStatus(SyncJobStatus.Ready) || job.hasStatus(SyncJobStatus.Updating), "job still waiting or running");
        }

        [Fact]
        public void QueuedDealIsCreatedThroughTheCommunicatorAndTheJobCompletes()
        {
            SyncJob job = StageNewDeal("Harbour Bridge Refinancing");
            Assert.True(job.hasStatus(SyncJobStatus.Staged));

            // AddToQueue is expected to accept the job while it is still Staged; the queue thread
            // then picks it up.
            Assert.True(SynchronizationManager.Instance.AddToQueue(job.SyncJobId));
            WaitUntilFinished(job);

            Assert.Contains("CreateDeals", service.Calls);
            // A single new deal produces exactly one command, carrying the deal's details and the
            // very same group instance.
            SyncCreateDealCommand sent = Assert.IsType<SyncCreateDealCommand>(Assert.Single(service.Sent));
            Assert.Equal("Harbour Bridge Refinancing", sent.DealItem.DealDetails.DealName);
            Assert.Same(dealGroup, sent.DealItem.DMSDealGroup);
            Assert.True(job.hasStatus(SyncJobStatus.Completed));
        }

        [Fact]
        public void JobFailsWhenTheServiceRejectsEveryCommand()
        {
            // Set before staging, so every command the communicator receives is rejected.
            service.ServiceRejects = true;
            SyncJob job = StageNewDeal("Eastgate Term Loan B");

            Assert.True(SynchronizationManager.Instance.AddToQueue(job.SyncJobId));
            WaitUntilFinished(job);

            // Still exactly one command: a rejected command is not sent again, and the job ends
            // Failed.
            Assert.Single(service.Sent);
            Assert.True(job.hasStatus(SyncJobStatus.Failed));
        }

        [Fact]
        public void FinishedJobIsNotQueuedToRunAgain()
        {
            SyncJob job = StageNewDeal("Riverside Bridge Facility");
            Assert.True(SynchronizationManager.Instance.AddToQueue(job.SyncJobId));
            WaitUntilFinished(job);
            Assert.True(job.hasStatus(SyncJobStatus.Completed));

            // Only a staged job may be made ready again; a completed one keeps its status, so the
            // queue thread drops it instead of sending the deal a second time.
            Assert.False(SynchronizationManager.Instance.AddToQueue(job.SyncJobId));
            Assert.True(job.hasStatus(SyncJobStatus.Completed));
            Assert.False(job.hasStatus(SyncJobStatus.Ready));
        }

        [Fact]
        public void CommentaryWithoutDealOrTrancheIsSavedAndReadBack()
        {
            // A commentary with no deal or tranche attached. The round trip checks that the null
            // DealItem and TrancheItem survive BinaryFormatter and that the text is kept.
            dealGroup.SynchronizeCommentary(new DMSCommentary { Subject = "Pricing", Comment = "Margin flex agreed at 25bp." });
            Commentary commentary = Assert.Single(dealGroup.CommentaryList);

            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, commentary);
                // Rewind so Deserialize reads from the start of what Serialize wrote.
                stream.Position = 0;
                Commentary read = (Commentary)formatter.Deserialize(stream);

                Assert.Null(read.DealItem);
                Assert.Null(read.TrancheItem);
                Assert.Equal("Margin flex agreed at 25bp.", read.CommentaryDetails.Comment);
            }
        }

        /// <summary>
        /// Builds a create command whose contact has only an email and the email of the contact it
        /// reports to; either may be null.
        /// </summary>
        private static SyncCreateCrmContactCommand ContactCommand(string email, string reportsTo)
        {
            SyncCreateCrmContactCommand command = new SyncCreateCrmContactCommand();
            command.CrmContactItem = new CrmContact { CrmContactDetails = new DMSCrmContact { Email = email, ReportsTo = reportsTo } };
            return command;
        }

        [Fact]
        public void ContactIsCreatedAfterItsManagerWhenAnotherContactHasNoEmail()
        {
            SyncCreateCrmContactCommand noEmail = ContactCommand(null, null);
            SyncCreateCrmContactCommand manager = ContactCommand("lena.ortiz@northbank.example", null);
            SyncCreateCrmContactCommand report = ContactCommand("sam.lee@northbank.example", "lena.ortiz@northbank.example");

            // The expected result has the contact without an email and the manager in the first
            // level, in input order. The report, whose ReportsTo names the manager, comes alone in
            // a second level after it.
            List<List<SyncCreateCrmContactCommand>> levels = new CrmContactHelper().GetCrmContactCreateList(
                new List<SyncCreateCrmContactCommand> { noEmail, manager, report });

            Assert.Equal(2, levels.Count);
            Assert.Equal(new[] { noEmail, manager }, levels[0]);
            Assert.Same(report, Assert.Single(levels[1]));
        }
    }
}

/*
 * Runs one background thread that takes UpdateJobs off a queue and passes each to
 * SessionManager.broadcast in arrival order, until Terminate tells it to stop. SyncEvents holds
 * the two handles that thread waits on. enqueue and the worker share the queue under its SyncRoot
 * lock. The thread starts in the constructor, so jobs can be enqueued at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform
{
	public class SyncEvents
	{
		private EventWaitHandle newJobEvent;
		private EventWaitHandle exitThreadEvent;
		private WaitHandle[] eventArray;

		public SyncEvents()
		{
			// The job event is auto-reset, so each wake consumes it. The exit event is
			// manual-reset, so it stays set once raised.
			newJobEvent = new AutoResetEvent(false);
			exitThreadEvent = new ManualResetEvent(false);
			eventArray = new WaitHandle[2];
			// Exit must stay at index 1, because loop stops when WaitAny returns 1. WaitAny
			// reports the lowest signaled index, so a pending job signal is served before exit.
			eventArray[0] = newJobEvent;
			eventArray[1] = exitThreadEvent;
		}

		public EventWaitHandle ExitThreadEvent
		{
			get
			{
				return exitThreadEvent;
			}
		}

		public EventWaitHandle NewJobEvent
		{
			get
			{
				return newJobEvent;
			}
		}

		public WaitHandle[] EventArray
		{
			get
			{
				return eventArray;
			}
		}
	}

	public class UpdateManager : IDisposable
	{
		private Queue<UpdateJob> queue;
		private SyncEvents syncEvents;
		private SessionManager sessionManager;
		private Thread workerThread;

		public UpdateManager( SessionManager sessionManager )
		{
			this.sessionManager = sessionManager;
			queue = new Queue<UpdateJob>();
			syncEvents = new SyncEvents();
			workerThread = new Thread( loop );
			workerThread.Start();
		}

		public void enqueue( UpdateJob updateJob )
		{
			if ( updateJob != null )
			{
				lock ( ((ICollection) queue).SyncRoot )
				{
					queue.Enqueue( updateJob );
					syncEvents.NewJobEvent.Set();
				}
			}
		}

		public void Terminate()
		{
			syncEvents.ExitThreadEvent.Set();
		}

		private void loop()
		{
			int jobCount = 0;

			// Several enqueues before a wake merge into one signal, so each wake drains the
			// queue.
			while ( WaitHandle.WaitAny( syncEvents.EventArray ) != 1 )
			{
				// The lock is held across each broadcast, so callers of enqueue block until the
				// whole drain finishes.
				lock ( ((ICollection) queue).SyncRoot )
				{
					while ( queue.Count > 0 )
					{
						UpdateJob updateJob = queue.Dequeue();

						sessionManager.broadcast( updateJob );
						jobCount++;
					}
				}
				Thread.Sleep( 10 );
			}
			ILCLogging.HandleLogging(queue.Count + " update jobs remain in queue", LogMessageType.DEBUG, LogMessagePriority.Medium);
		}

		private bool isDisposed;

		public void Dispose(bool disposing)
		{
			// Repeated calls return early. Disposing only signals the worker to exit and does not
			// wait for it to finish.
			if (isDisposed == true)
			{
				return;
			}
			else
			{
				isDisposed = true;
				if (disposing)
				{
					Terminate();
				}
			}
		} 

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

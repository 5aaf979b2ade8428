/*
 * A lock-protected Queue<T>: producers call Enqueue, and consumers wait on the exposed handles and
 * then call Dequeue. Every lock uses the inner queue's SyncRoot. newItemEvent is set on each
 * enqueue, and resetEvent when the queue is cleared or found empty. disposingEvent, at index 0 of
 * the handle array, is set once on disposal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.ThreadSafeCollections
{
	public class SafeQueue<T> : IDisposable
	{
		private Boolean isDisposed;

		private Queue<T> _que;

		public Int32 Count
		{
			get
			{
				Int32 count = 0;
				lock (((ICollection)_que).SyncRoot)
				{
					count = _que.Count;
				}

				return count;
			}
		}

		public bool HasMore
		{
			get
			{
				bool hasMore = false;
				lock (((ICollection)_que).SyncRoot)
				{
					hasMore = _que.Count > 0;
				}

				return hasMore;
			}
		}

		private EventWaitHandle newItemEvent;
		private EventWaitHandle resetEvent;
		private EventWaitHandle disposingEvent;

		private WaitHandle[] eventArray;

		/// <summary>
		/// Exposed so that consumers outside the class can wait on these handles.
		/// </summary>
		public EventWaitHandle DisposingEvent { get { return this.disposingEvent; } }
		public EventWaitHandle NewItemEvent { get { return this.newItemEvent; } }
		public EventWaitHandle ResetEvent { get { return this.resetEvent; } }
		public WaitHandle[] EventHandles { get { return this.eventArray; } }

		public SafeQueue()
		{
			ILCLogging.LogEnter();
			this.newItemEvent = new AutoResetEvent(false);
			this.resetEvent = new AutoResetEvent(false);
			// Manual-reset, so once disposal sets it every waiter sees it; the other two events
			// reset after releasing one waiter.
			this.disposingEvent = new ManualResetEvent(false);

			this.eventArray = new WaitHandle[3];
			this.eventArray[0] = this.disposingEvent;
			this.eventArray[1] = this.newItemEvent;
			this.eventArray[2] = this.resetEvent;

			_que = new Queue<T>();
			ILCLogging.LogExit();
		}

		~SafeQueue()
		{
			Dispose(false);
		}

		public void Enqueue(T obj)
		{
			ILCLogging.LogEnter(obj);

			lock (((ICollection)_que).SyncRoot)
			{
				if (_que == null) _que = new Queue<T>();
				_que.Enqueue(obj);
				this.newItemEvent.Set();
				ILCLogging.LogExit();
			}
		}

		#region IDisposable Members

		public void ClearAndReset()
		{

			ILCLogging.LogEnter();

			lock (((ICollection)_que).SyncRoot)
			{
				_que.Clear();
				// TrimExcess also releases the spare capacity left behind by a large backlog.
				_que.TrimExcess();

				//signal the waiting dequeue thread to return
				this.resetEvent.Set();

				ILCLogging.LogExit();

			}
		}

		public void Dispose(Boolean disposing)
		{
			ILCLogging.LogEnter();

			if (isDisposed)
			{
				ILCLogging.LogExit("early Disposed");
				return;
			}

			//signal the waiting dequeue thread to return
			this.disposingEvent.Set();


			lock (((ICollection)_que).SyncRoot)
			{
				_que.Clear();
			}
			// Only the finalizer path, where disposing is false, drops the queue reference; an
			// explicit Dispose keeps an empty queue.
			if (!disposing)
				_que = null;

			this.isDisposed = true;

			ILCLogging.LogExit();

		}

		public void Dispose()
		{
			Dispose(true);

			GC.SuppressFinalize(this);

		}

		#endregion IDisposable Members

		#region Dangerous methods

		//only dequeue should be public
		//the reset case is to handle when no more items are in the queue but
		//the manual reset event hasnt been reset yet.  we want to return in that
		//situation and let the thread clean up
		public Boolean Dequeue(out T item)
		{
			ILCLogging.LogEnter();
			// Does not block. On an empty queue it returns false with item set to default(T).
			// Example: a queue holding one item returns true once, then returns false on the next
			// call and sets the reset event.
			Boolean flag = false;
			item = default(T);

			lock (((ICollection)_que).SyncRoot)
			{
				flag = _que.Count > 0;

				if (_que.Count > 0)
				{
					item = _que.Dequeue();
					flag = true;
				}
			}

			if (!flag)
			{
				// Set outside the lock, once the empty result is known.
				this.ResetEvent.Set();
			}

			ILCLogging.LogExit(string.Format("flag={0}", flag), item);
			return flag;
		}
		#endregion
	}
}

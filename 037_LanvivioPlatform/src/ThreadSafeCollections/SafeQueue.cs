using System;
using System.Collections;
using System.Runtime;
using System.Threading;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Logging;
using System.Collections.Generic;

namespace Lanvivio.Platform.ThreadSafeCollections
{
    /// <summary>
    /// Safe queue which provides thread safety wrapper around a queue,
    /// dirty events to notify of additions and events to notify of a reset are also exposed
    /// </summary>
    public class SafeQueue<T> : IDisposable
    {
        private bool isDisposed;

        EventWaitHandle newItemEvent;
        EventWaitHandle resetEvent;
        EventWaitHandle disposingEvent;

        WaitHandle[] eventArray;

        private Queue<T> _que;

        /// <summary>
        /// Gets Count of Items
        /// - some interlocking is performed here to facilitate multi-threaded read condition
        /// </summary>
        public Int32 Count
        {
            get
            {
                int count = 0;

                // All access to the queue locks on its SyncRoot, so count reads do not interleave
                // with Enqueue or Dequeue.
                lock (((ICollection)this._que).SyncRoot)
                {
                    count = _que.Count;
                }

                return count;
            }
        }

        /// <summary>
        /// Gets a hasMore flag
        /// - some interlocking is performed here to facilitate multi-threaded read condition
        /// </summary>
        public Boolean HasMore
        {
            get
            {
                bool returnFlag = false;

                lock (((ICollection)this._que).SyncRoot)
                {
                    returnFlag = _que.Count > 0;
                }

                return returnFlag;
            }
        }

        /// <summary>
        /// Gets the disposing event
        /// </summary>
        public EventWaitHandle DisposingEvent
        {
            get
            {
                return this.disposingEvent;
            }
        }

        /// <summary>
        /// Gets the newItemEvent
        /// </summary>
        public EventWaitHandle NewItemEvent
        {
            get
            {
                return this.newItemEvent;
            }
        }

        /// <summary>
        /// Gets the reset event
        /// </summary>
        public EventWaitHandle ResetEvent
        {
            get
            {
                return this.resetEvent;
            }
        }

        /// <summary>
        /// Gets the array of event wait handles used by this collection
        /// </summary>
        public WaitHandle[] EventHandles
        {
            // The disposing event is at index 0. WaitHandle.WaitAny returns the lowest signalled
            // index, so a waiter sees disposal before any pending new-item or reset signal.
            get
            {
                return this.eventArray;
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SafeQueue()
        {
            ILCLogging.LogEnter();

            // Auto-reset events wake one waiter per Set, and repeated Sets before a wait count as
            // one. Consumers should drain with Dequeue until it returns false rather than count
            // signals.
            this.newItemEvent = new AutoResetEvent(false);
            this.resetEvent = new AutoResetEvent(false);
            this.disposingEvent = new ManualResetEvent(false);

            this.eventArray = new WaitHandle[3];
            this.eventArray[0] = this.disposingEvent;
            this.eventArray[1] = this.newItemEvent;
            this.eventArray[2] = this.resetEvent;

            this._que = new Queue<T>();

            ILCLogging.LogExit();
        }


        /// <summary>
        /// Destructor to facilitate the destruction of the object.. this calls dispose thus cleaning up the object
        /// </summary>
        ~SafeQueue()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Enqueues the object passed in
        /// - internal locking to facilitate multi-thread access
        /// - triggers new item event
        /// </summary>
        /// <param name="obj">Object to enqueue (add to queue)</param>
        public void Enqueue(T obj)
        {
            ILCLogging.LogEnter(obj);

            lock (((ICollection)this._que).SyncRoot)
            {
                if (this._que == null)
                {
                    this._que = new Queue<T>();
                }

                this._que.Enqueue(obj);
                // Set inside the lock, so by the time a waiter wakes the item is already in the
                // queue.
                this.newItemEvent.Set();

                ILCLogging.LogExit();
            }
        }

        /// <summary>
        /// Clears out the queue and trims the access memory (via trimexcess) and then triggers a reset event
        /// </summary>
        public void ClearAndReset()
        {
            ILCLogging.LogEnter();

            lock (((ICollection)this._que).SyncRoot)
            {
                this._que.Clear();
                // TrimExcess gives back unused capacity after the clear, so a queue that grew
                // large does not keep its peak memory.
                this._que.TrimExcess();

                this.resetEvent.Set();

                ILCLogging.LogExit();
            }
        }

        /// <summary>
        /// Internal Dispose method which is used by both the destructor and the public dispose which implements the IDisposable pattern.
        /// 
        /// This sets the disposingEvent to notify consumers and clears the queue.
        /// </summary>
        /// <param name="disposing">Dispose state of the item (if this it is being disposed)</param>
        public void Dispose(bool disposing)
        {
            ILCLogging.LogEnter();

            if (this.isDisposed)
            {
                ILCLogging.LogExit("early Disposed");
                return;
            }

            this.disposingEvent.Set();

            lock (((ICollection)this._que).SyncRoot)
            {
                this._que.Clear();
            }

            // An explicit Dispose keeps the emptied queue instance; only the finalizer path drops
            // it.
            if (!disposing)
            {
                this._que = null;
            }

            this.isDisposed = true;

            ILCLogging.LogExit();
        }

        /// <summary>
        /// Public dispose method which disposes and surpresses finalization (not implementing the standard pattern)
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Internal locking mechnism to facilitate multi-thread access to the dequeue method
        /// - checks to see if the queue has more and if so it will dequeue an item and return it 
        /// - if not then it will set the reset event on the object
        /// </summary>
        /// <param name="item">The item (generic type) that was dequeued</param>
        /// <returns>Returns true or false depending on whether a dequeue action was performed or not</returns>
        public bool Dequeue(out T item)
        {
            // Returns false with item set to default(T) when the queue is empty, and then signals
            // ResetEvent. That signal is raised outside the lock.
            ILCLogging.LogEnter();

            bool returnFlag = false;
            item = default(T);

            lock (((ICollection)this._que).SyncRoot)
            {
                returnFlag = this._que.Count > 0;

                if (this._que.Count > 0)
                {
                    item = (T)this._que.Dequeue();

                    returnFlag = true;
                }
            }

            if (returnFlag == false)
                ResetEvent.Set();

            ILCLogging.LogExit("flag=" + returnFlag, item);

            return returnFlag;
        }
    }
}

/*
 * Wraps a Queue<T> so threads can share it, with every access locked on the queue's SyncRoot.
 * Enqueue, ClearAndReset and a Dequeue on an empty queue each signal a wait handle that consumers
 * can block on through EventHandles. Dispose sets a manual-reset event so that every waiter wakes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Lanvivio.Common.Utilities
{
    public class SafeQueue<T> : IDisposable
    {
        private bool isDisposed = false;
        private EventWaitHandle newItemEvent;
        private EventWaitHandle resetEvent;
        private EventWaitHandle disposingEvent;
        /// <summary>
        /// The order is disposing, new item, then reset. When several are signalled,
        /// WaitHandle.WaitAny reports the lowest index, so disposal takes precedence over pending
        /// items.
        /// </summary>
        private WaitHandle[] eventArray;

        private Queue<T> _que;

        public int Count
        {
            get
            {
                int c = 0;
                lock (((ICollection)_que).SyncRoot)
                {
                    c = _que.Count;
                }
                return c;
            }
        }

        public bool HasMore
        {
            get
            {
                bool c = false;
                lock (((ICollection)_que).SyncRoot)
                {
                    c = _que.Count > 0;
                }
                return c;
            }
        }

        public EventWaitHandle DisposingEvent
        {
            get { return disposingEvent; }
        }

        public EventWaitHandle NewItemEvent
        {
            get { return newItemEvent; }
        }

        public EventWaitHandle ResetEvent
        {
            get { return resetEvent; }
        }

        public WaitHandle[] EventHandles
        {
            get { return eventArray; }
        }

        public SafeQueue()
        {
            // The two auto-reset events each release one waiter and then clear themselves. The
            // disposing event is manual-reset, so it stays set for every waiter after Dispose.
            newItemEvent = new AutoResetEvent(false);
            resetEvent = new AutoResetEvent(false);
            disposingEvent = new ManualResetEvent(false);

            eventArray = new WaitHandle[3];
            eventArray[0] = disposingEvent;
            eventArray[1] = newItemEvent;
            eventArray[2] = resetEvent;

            _que = new Queue<T>();
        }

        ~SafeQueue()
        {
            Dispose(false);
        }

        /// <summary>
        /// Dequeue sets this to true after each successful removal; nothing in this class sets it
        /// back to false.
        /// </summary>
        public bool IsLocked { get; set; }

        public void Enqueue(T obj)
        {
            lock (((ICollection)_que).SyncRoot)
            {
                if (_que == null)
                {
                    _que = new Queue<T>();
                }
                _que.Enqueue(obj);

                // signal an item was added
                newItemEvent.Set();
            }
        }

        public void ClearAndReset()
        {
            lock (((ICollection)_que).SyncRoot)
            {
                _que.Clear();
                _que.TrimExcess();

                // signal the queue was reset
                resetEvent.Set();
            }
        }

        public void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            // this forces the current thread to get off the
            // queue immediately
            disposingEvent.Set();

            // grab a lock so you don't clear the queue while someone is using it
            lock (((ICollection)_que).SyncRoot)
            {
                _que.Clear();
            }

            // Only the finalizer path drops the backing queue. After Dispose() the queue stays
            // allocated but empty, so locking on its SyncRoot still works.
            if (!disposing)
            {
                _que = null;
            }

            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public bool Dequeue(out T item)
        {
            bool hasValue = false;
            item = default(T);
            lock (((ICollection)_que).SyncRoot)
            {
                hasValue = _que.Count > 0;
                if (hasValue)
                {
                    item = _que.Dequeue();
                    IsLocked = true;
                }
            }

            // A dequeue on an empty queue sets the reset event outside the lock, leaves item as
            // default(T) and returns false.
            if (!hasValue)
            {
                ResetEvent.Set();
            }

            return hasValue;
        }

    }

}

/*
 * Keeps a list sorted by T's default comparer and hands out its largest element first. List access
 * is locked on the list's SyncRoot, and Flag has a separate lock. Adding, replacing by index and
 * clearing each re-sort or reset the list and signal their own auto-reset event, and Dispose sets
 * a manual-reset event. Consumers can wait on all four events through EventHandles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Lanvivio.Common.Utilities
{
    public class SortedQueue<T> : IDisposable
    {
        private bool isDisposed = false;
        private string name;
        private EventWaitHandle newItemEvent;
        private EventWaitHandle updateItemEvent;
        private EventWaitHandle resetEvent;
        private EventWaitHandle disposingEvent;
        private WaitHandle[] eventHandles;
        /// <summary>
        /// Guarded by lockObj rather than the list's SyncRoot, so reading or writing it never waits
        /// on list operations.
        /// </summary>
        private bool flag = false;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool Flag
        {
            get
            {
                bool b;
                lock (lockObj)
                {
                    b = flag;
                }
                return b;
            }
            set
            {
                lock (lockObj)
                {
                    flag = value;
                }
            }
        }

        private List<T> itemList = new List<T>();

        public bool HasMore
        {
            get
            {
                bool b = false;
                lock (((ICollection)itemList).SyncRoot)
                {
                    b = itemList.Count > 0;
                }
                return b;
            }
        }

        public int Count
        {
            get
            {
                int b = 0;
                lock (((ICollection)itemList).SyncRoot)
                {
                    b = itemList.Count;
                }
                return b;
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

        public EventWaitHandle UpdateItemEvent
        {
            get { return updateItemEvent; }
        }

        public EventWaitHandle ResetEvent
        {
            get { return resetEvent; }
        }

        public WaitHandle[] EventHandles
        {
            get { return eventHandles; }
        }

        public SortedQueue()
        {
            Init();
        }

        public SortedQueue(string name)
        {
            Init();
            this.name = name;
        }

        /// <summary>
        /// Although it is declared after the constructors, this field initializer is assigned
        /// before any constructor body runs.
        /// </summary>
        private object lockObj = new object();

        ~SortedQueue()
        {
            Dispose(false);
        }

        public void Enqueue(T item)
        {
            lock (((ICollection)itemList).SyncRoot)
            {
                itemList.Add(item);
                // List.Sort uses Comparer<T>.Default, so T must be comparable or Sort throws
                // InvalidOperationException. Each add re-sorts the whole list.
                itemList.Sort();

                // signal an item was added
                newItemEvent.Set();
            }
        }

        public bool Dequeue(out T item)
        {
            item = default(T);
            bool bHasValue = false;
            lock (((ICollection)itemList).SyncRoot)
            {
                if (itemList.Count > 0)
                {
                    // Takes the last element, which is the largest after sorting. For example,
                    // enqueuing 3, 1, 2 leaves [1, 2, 3], and the first Dequeue returns 3.
                    item = itemList[itemList.Count - 1];
                    itemList.RemoveAt(itemList.Count - 1);
                    // A null reference item is still removed but reports false, so the caller sees
                    // the same result as an empty queue and the reset event is set. For value
                    // types this test is always true.
                    bHasValue = item != null;
                }
            }

            if (!bHasValue)
            {
                ResetEvent.Set();
            }
            return bHasValue;
        }

        public void ClearAndReset()
        {
            lock (((ICollection)itemList).SyncRoot)
            {
                itemList.Clear();
                itemList.TrimExcess();

                // signal the queue was reset
                resetEvent.Set();
            }
        }

        public bool HasItem(T item)
        {
            bool bHasValue = false;
            lock (((ICollection)itemList).SyncRoot)
            {
                // Contains uses EqualityComparer<T>.Default, so matching follows T's Equals, not
                // the sort order.
                bHasValue = itemList.Contains(item);
            }
            return bHasValue;
        }

        public T this[int index]
        {
            get
            {
                T item;
                item = default(T);
                lock (((ICollection)itemList).SyncRoot)
                {
                    // Indices follow the ascending sort: index 0 is the smallest item and Count -
                    // 1 is the next one Dequeue returns. An out-of-range index throws
                    // ArgumentOutOfRangeException.
                    item = itemList[index];
                }
                return item;
            }
            set
            {
                lock (((ICollection)itemList).SyncRoot)
                {
                    itemList[index] = value;
                    // Because the list is re-sorted after the write, the new value may move away
                    // from the index it was written to. UpdateItemEvent is set afterwards.
                    itemList.Sort();
                    UpdateItemEvent.Set();
                }
            }
        }

        private void Init()
        {
            newItemEvent = new AutoResetEvent(false);
            resetEvent = new AutoResetEvent(false);
            updateItemEvent = new AutoResetEvent(false);
            disposingEvent = new ManualResetEvent(false);

            // The order differs from SafeQueue: disposing, reset, new item, update. WaitAny
            // reports the lowest signalled index, so here a reset outranks a new item.
            eventHandles = new WaitHandle[4];
            eventHandles[0] = disposingEvent;
            eventHandles[1] = resetEvent;
            eventHandles[2] = newItemEvent;
            eventHandles[3] = updateItemEvent;
        }


        #region IDisposable Members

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
            lock (((ICollection)itemList).SyncRoot)
            {
                itemList.Clear();
            }

            // Only the finalizer path nulls the list; after Dispose() it stays allocated and
            // empty.
            if (!disposing)
            {
                itemList = null;
            }

            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}

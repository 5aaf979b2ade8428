/*
 * Wraps a List<T> behind a ReaderWriterLock, so many readers or one writer can use it at a time,
 * and signals an event after each change so waiting threads can wake. Reads take the reader lock,
 * while inserts, removals, index sets, Add, Clear and CopyTo take the writer lock. Enumeration
 * hands out a copy made under the lock. Disposing signals the disposing event first and then
 * empties the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.ThreadSafeCollections
{
    public class SafeList<T> : IList<T>, IDisposable
    {
        #region Fields

        private List<T> itemList = new List<T>();

        /// <summary>
        /// Lock wait time in milliseconds. ReaderWriterLock throws ApplicationException when a lock
        /// cannot be acquired within that time, so a busy list makes calls fail rather than block
        /// indefinitely.
        /// </summary>
        private int timeout = 100;
        /// <summary>
        /// Guards only the timeout value; the lock calls read the field directly, without taking
        /// this lock.
        /// </summary>
        private object timeoutLock = new object();

        private bool isDisposed;

        /// <summary>
        /// The change events are auto-reset, so each Set releases a single waiter and then clears.
        /// disposingEvent is manual-reset, so it stays signaled for every waiter.
        /// </summary>
        private EventWaitHandle newItemEvent;
        private EventWaitHandle updateItemEvent;
        private EventWaitHandle removeItemEvent;
        private EventWaitHandle disposingEvent;
        /// <summary>
        /// Order matters for WaitHandle.WaitAny, which reports the lowest signaled index. Placing
        /// disposing at 0 means it is seen ahead of any change event set at the same moment.
        /// </summary>
        private WaitHandle[] eventArray;

        private ReaderWriterLock rwLock;
        #endregion

        #region Properties

        public int Timeout
        {
            get
            {
                int lockTimeout = 0;
                lock (this.timeoutLock)
                {
                    lockTimeout = this.timeout;
                }

                return lockTimeout;
            }
            set
            {
                lock (this.timeoutLock)
                {
                    this.timeout = value;
                }
            }
        }

        public int Count
        {
            get
            {
                this.rwLock.AcquireReaderLock(this.timeout);

                int count = this.itemList.Count;

                this.rwLock.ReleaseReaderLock();

                return count;
            }
        }

        #endregion

        #region Constructors
        public SafeList()
        {
            ILCLogging.LogEnter();

            this.rwLock = new ReaderWriterLock();

            this.newItemEvent = new AutoResetEvent(false);
            this.removeItemEvent = new AutoResetEvent(false);
            this.updateItemEvent = new AutoResetEvent(false);
            this.disposingEvent = new ManualResetEvent(false);

            this.eventArray = new WaitHandle[4];
            this.eventArray[0] = this.disposingEvent;
            this.eventArray[1] = this.newItemEvent;
            this.eventArray[2] = this.removeItemEvent;
            this.eventArray[3] = this.updateItemEvent;

            ILCLogging.LogExit();
        }

        /// <summary>
        /// The finalizer passes false. Cleanup is the same either way, because the flag is only
        /// logged.
        /// </summary>
        ~SafeList()
        {
            this.Dispose(false);
        }

        #endregion

        #region IList<T> Members

        public int IndexOf(T item)
        {
            this.rwLock.AcquireReaderLock(this.timeout);

            int index = this.itemList.IndexOf(item);

            this.rwLock.ReleaseReaderLock();

            return index;
        }

        public void Insert(int index, T item)
        {
            this.rwLock.AcquireWriterLock(this.timeout);

            // The try/finally releases the writer lock even when the index is out of range. The
            // exception then skips the event, so newItemEvent is set only after a successful
            // insert.
            try { this.itemList.Insert(index, item); }
            finally { this.rwLock.ReleaseWriterLock(); }

            this.newItemEvent.Set();
        }

        public void RemoveAt(int index)
        {
            this.rwLock.AcquireWriterLock(this.timeout);

            try { this.itemList.RemoveAt(index); }
            finally { this.rwLock.ReleaseWriterLock(); }

            this.removeItemEvent.Set();
        }

        public T this[int index]
        {
            get
            {
                this.rwLock.AcquireReaderLock(this.timeout);

                T item;
                // The finally block frees the reader lock even when the index read throws.
                try { item = this.itemList[index]; }
                finally { this.rwLock.ReleaseReaderLock(); }

                return item;
            }
            set
            {
                this.rwLock.AcquireWriterLock(this.timeout);

                try { this.itemList[index] = value; }
                finally { this.rwLock.ReleaseWriterLock(); }

                // Set after the lock is released, so a woken waiter can read at once.
                this.updateItemEvent.Set();
            }
        }

        #endregion

        #region ICollection<T> Members

        public void Add(T item)
        {
            this.rwLock.AcquireWriterLock(this.timeout);

            this.itemList.Add(item);

            this.rwLock.ReleaseWriterLock();

            this.newItemEvent.Set();
        }

        public void Clear()
        {
            this.rwLock.AcquireWriterLock(this.timeout);

            this.itemList.Clear();

            this.rwLock.ReleaseWriterLock();

            this.removeItemEvent.Set();
        }

        public bool Contains(T item)
        {
            this.rwLock.AcquireReaderLock(this.timeout);

            bool containsFlag = this.itemList.Contains(item);

            this.rwLock.ReleaseReaderLock();

            return containsFlag;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            this.rwLock.AcquireWriterLock(this.timeout);

            try { this.itemList.CopyTo(array, arrayIndex); }
            finally { this.rwLock.ReleaseWriterLock(); }

            this.newItemEvent.Set();
        }

        /// <summary>
        /// No member of this class assigns isReadOnly, so IsReadOnly reports false.
        /// </summary>
        private bool isReadOnly;
        private object readOnlyLock = new object();

        public bool IsReadOnly
        {
            get
            {
                bool toReturn = false;

                lock (readOnlyLock)
                {
                    toReturn = this.isReadOnly;
                }

                return toReturn;
            }
        }

        public bool Remove(T item)
        {
            this.rwLock.AcquireWriterLock(this.timeout);

            bool returnFlag = this.itemList.Remove(item);

            this.rwLock.ReleaseWriterLock();

            this.removeItemEvent.Set();

            return returnFlag;
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            this.rwLock.AcquireReaderLock(this.timeout);

            // A copy taken under the lock, so later changes to the list do not disturb it.
            IEnumerator<T> enumerator = new List<T>(this.itemList).GetEnumerator();

            this.rwLock.ReleaseReaderLock();

            return enumerator;
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            this.rwLock.AcquireReaderLock(this.timeout);

            IEnumerator enumerator = new List<T>(this.itemList).GetEnumerator();

            this.rwLock.ReleaseReaderLock();

            return enumerator;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// A second call returns early. Waiters are signaled before the list is cleared, and
        /// removeItemEvent is also set once the list is empty.
        /// </summary>
        public void Dispose(bool disposing)
        {
            ILCLogging.LogEnter(disposing);

            if (this.isDisposed)
            {
                ILCLogging.LogExit("early Disposed");
                return;
            }

            //signal the waiting dequeue thread to return
            this.disposingEvent.Set();

            this.rwLock.AcquireWriterLock(this.timeout);

            this.itemList.Clear();

            this.rwLock.ReleaseWriterLock();

            this.removeItemEvent.Set();

            ILCLogging.LogExit();

            this.isDisposed = true;
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Suppresses the finalizer so that cleanup does not run again during garbage
            // collection.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

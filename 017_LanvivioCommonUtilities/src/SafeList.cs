using System;
using System.Collections.Generic;
using System.Threading;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Thread safe list that implements IList interface
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SafeList<T> : IList<T>, IDisposable
    {
        private bool isDisposed;
        private EventWaitHandle newItemEvent;
        private EventWaitHandle updateItemEvent;
        private EventWaitHandle removeItemEvent;
        private EventWaitHandle disposingEvent;
        private WaitHandle[] eventArray;
        /// <summary>
        /// Reads take the reader lock and writes take the writer lock, each waiting timeout
        /// milliseconds. ReaderWriterLock throws ApplicationException when that wait runs out.
        /// </summary>
        private ReaderWriterLock rwLock;

        private int timeout = 100;//default value for lock timeout
        private object timeoutLock = new object();//used to sync access to timeout
        /// <summary>
        /// timeout for acquiring a lock
        /// default value = 100ms
        /// </summary>
        public int Timeout
        {
            get
            {
                int retVal = 0;
                lock (timeoutLock)
                {
                    retVal = timeout;
                }
                return retVal;
            }
            set
            {
                lock (timeoutLock)
                {
                    timeout = value;
                }
            }
        }

        private List<T> itemList = new List<T>();//holds the list of items

        /// <summary>
        /// count of list
        /// </summary>
        public int Count
        {
            get
            {
                // Members pass the timeout field directly, not the locked Timeout property.
                rwLock.AcquireReaderLock(timeout);
                int retVal = itemList.Count;
                rwLock.ReleaseReaderLock();
                return retVal;
            }
        }

        private bool isReadOnly;
        private object readOnlyLock = new object();//used to sync access to isReadOnly

        public SafeList()
        {
            rwLock = new ReaderWriterLock();

            //auto-reset event fires and resets.
            newItemEvent = new AutoResetEvent(false);
            // Auto-reset events release one waiting thread per Set and then reset themselves.
            removeItemEvent = new AutoResetEvent(false);
            updateItemEvent = new AutoResetEvent(false);
            //manual event can be kept open by calling set and closed by calling reset
            disposingEvent = new ManualResetEvent(false);

            //array of all events
            eventArray = new WaitHandle[4];
            // WaitAny reports the lowest signaled index, so with disposingEvent first, disposal
            // takes precedence over item events.
            eventArray[0] = disposingEvent;
            eventArray[1] = newItemEvent;
            eventArray[2] = removeItemEvent;
            eventArray[3] = updateItemEvent;
        }

        #region IList implementation

        public int IndexOf(T item)
        {
            rwLock.AcquireReaderLock(timeout);
            int retVal = itemList.IndexOf(item);
            rwLock.ReleaseReaderLock();
            return retVal;
        }

        public void Insert(int index, T item)
        {
            rwLock.AcquireWriterLock(timeout);
            try { itemList.Insert(index, item); }
            finally { rwLock.ReleaseWriterLock(); }
            // The event is set after the writer lock is released, so a woken waiter can take the
            // lock at once.
            newItemEvent.Set();
        }

        public void RemoveAt(int index)
        {
            rwLock.AcquireWriterLock(timeout);
            try { itemList.RemoveAt(index); }
            finally { rwLock.ReleaseWriterLock(); }
            removeItemEvent.Set();
        }

        public T this[int index]
        {
            get
            {
                rwLock.AcquireReaderLock(timeout);
                T item;
                try { item = itemList[index]; }
                finally { rwLock.ReleaseReaderLock(); }
                return item;
            }
            set
            {
                rwLock.AcquireWriterLock(timeout);
                try { itemList[index] = value; }
                finally { rwLock.ReleaseWriterLock(); }
                updateItemEvent.Set();
            }
        }

        public void Add(T item)
        {
            rwLock.AcquireWriterLock(timeout);
            itemList.Add(item);
            rwLock.ReleaseWriterLock();
            newItemEvent.Set();
        }

        public void Clear()
        {
            rwLock.AcquireWriterLock(timeout);
            itemList.Clear();
            rwLock.ReleaseWriterLock();
            removeItemEvent.Set();
        }

        public bool Contains(T item)
        {
            rwLock.AcquireReaderLock(timeout);
            bool retVal = itemList.Contains(item);
            rwLock.ReleaseReaderLock();
            return retVal;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            // Holds the writer lock although it only reads, so readers are excluded too, and it
            // raises newItemEvent.
            rwLock.AcquireWriterLock(timeout);
            try { itemList.CopyTo(array, arrayIndex); }
            finally { rwLock.ReleaseWriterLock(); }
            newItemEvent.Set();
        }

        public bool IsReadOnly
        {
            // Nothing in this class assigns isReadOnly, so this is always false.
            get
            {
                bool retVal = false;
                lock (this.readOnlyLock)
                {
                    retVal = isReadOnly;
                }
                return retVal;
            }
        }

        public bool Remove(T item)
        {
            rwLock.AcquireWriterLock(timeout);
            bool retVal = itemList.Remove(item);
            rwLock.ReleaseWriterLock();
            removeItemEvent.Set();
            return retVal;
        }

        public IEnumerator<T> GetEnumerator()
        {
            //acquire lock and release lock here
            //return an enumerator to the list
            rwLock.AcquireReaderLock(timeout);
            // The enumerator walks a copy taken under the lock, so later changes to the list
            // do not disturb it.
            IEnumerator<T> retVal = new List<T>(itemList).GetEnumerator();
            rwLock.ReleaseReaderLock();
            return retVal;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            //acquire lock and release lock here
            //return an enumerator to the list
            rwLock.AcquireReaderLock(timeout);
            System.Collections.IEnumerator retVal = new List<T>(itemList).GetEnumerator();
            rwLock.ReleaseReaderLock();
            return retVal;
        }

        #endregion //IList implementation

        #region IDisposable implementation

        ~SafeList()
        {
            Dispose(false);
        }

        /// <summary>
        /// Repeat calls return at once. disposingEvent is set before clearing so waiters learn of
        /// disposal first. disposing is not read, so the finalizer takes the same path.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (isDisposed)
                return;
            //raise disposing event and set a flag every thread should
            // look for to stop any processing
            disposingEvent.Set();
            //clear the list. This lock is order independent in relation to setting the event
            rwLock.AcquireWriterLock(timeout);
            itemList.Clear();
            rwLock.ReleaseWriterLock();
            //fire event to show list has cleared just in case anything is waiting for a remove
            removeItemEvent.Set();
            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            // Keeps the finalizer from running again after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        #endregion //IDisposable implementation
    }
}

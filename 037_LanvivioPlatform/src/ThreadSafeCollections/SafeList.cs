using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;


namespace Lanvivio.Platform.ThreadSafeCollections
{
    /// <summary>
    /// Safe list which provides thread safety wrapper around a list,
    /// dirty events to notify of additions, removals, and updates are also exposed
    /// </summary>
    public class SafeList<T> : IList<T>, IDisposable
    {
        /// <summary>
        /// Lock timeout in milliseconds. The lock calls read this field directly rather than the
        /// Timeout property. ReaderWriterLock throws ApplicationException when the timeout expires.
        /// </summary>
        int timeout = 100;
        object timeoutLock = new Object();
        bool isDisposed = false;

        EventWaitHandle newItemEvent;
        EventWaitHandle updateItemEvent;
        EventWaitHandle removeItemEvent;
        EventWaitHandle disposingEvent;

        WaitHandle[] eventArray;

        List<T> itemList = new List<T>();
        ReaderWriterLock rwLock;
        bool isReadOnly;
        object readOnlyLock = new object();

        /// <summary>
        /// Gets and sets the timeout used when attempting to acquire a lock
        /// </summary>
        public int Timeout
        {
            get
            {
                int timeout = 0;
                lock (this.timeoutLock)
                {
                    timeout = this.timeout;
                }

                return timeout;
            }
            set
            {
                lock (this.timeoutLock)
                {
                    this.timeout = value;
                }
            }
        }

        /// <summary>
        /// Gets the count of items in the list
        /// </summary>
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

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SafeList()
        {
            ILCLogging.LogEnter();

            this.rwLock = new ReaderWriterLock();

            // Auto-reset events wake one waiter per Set, and several Sets before a wait count as
            // one. Waiters should re-check the list, not count signals.
            this.newItemEvent = new AutoResetEvent(false);
            this.removeItemEvent = new AutoResetEvent(false);
            this.updateItemEvent = new AutoResetEvent(false);

            // Manual reset, so once disposal starts it stays signalled for every waiter.
            this.disposingEvent = new ManualResetEvent(false);

            this.eventArray = new WaitHandle[4];
            this.eventArray[0] = this.disposingEvent;
            this.eventArray[1] = this.newItemEvent;
            this.eventArray[2] = this.removeItemEvent;
            this.eventArray[3] = this.updateItemEvent;

            ILCLogging.LogExit();
        }


        /// <summary>
        /// Destructor to facilitate the destruction of the object.. this calls dispose thus cleaning up the object
        /// </summary>
        ~SafeList()
        {
            // Finalizer path: clears the list under the writer lock like an explicit Dispose.
            this.Dispose(false);
        }

        #region IList<T> Members
        /// <summary>
        /// Semantically equivilant to List.IndexOf() (inherited from IList)
        /// </summary>
        /// <param name="item">Generic type item which you wish to know the index of</param>
        /// <returns>Index of generic type</returns>
        public int IndexOf(T item)
        {
            this.rwLock.AcquireReaderLock(this.timeout);
            int index = this.itemList.IndexOf(item);
            this.rwLock.ReleaseReaderLock();

            return index;
        }

        /// <summary>
        /// Semantically equivilant to List.Insert()  (inhertied from IList)
        ///  - Triggers NewItem event
        /// </summary>
        /// <param name="index">The index where you want to insert</param>
        /// <param name="item">The item to insert</param>
        public void Insert(int index, T item)
        {
            this.rwLock.AcquireWriterLock(this.timeout);
            try
            {
                this.itemList.Insert(index, item);
            }
            finally
            {
                this.rwLock.ReleaseWriterLock();
            }

            // The event is signalled after the writer lock is released, so a woken reader can take
            // the reader lock at once.
            this.newItemEvent.Set();
        }

        /// <summary>
        /// Semantically equivilant to List.RemoveAt()  (inherited from IList)
        ///  - Triggers RemoveItem event
        /// </summary>
        /// <param name="index">The index to remove</param>
        public void RemoveAt(int index)
        {
            this.rwLock.AcquireWriterLock(this.timeout);
            try
            {
                this.itemList.RemoveAt(index);
            }
            finally
            {
                this.rwLock.ReleaseWriterLock();
            }

            this.removeItemEvent.Set();
        }

        /// <summary>
        /// Semantically equivilant to List.Item()  (inherited from IList)
        ///  - Get: Does not fire events
        ///  - Set: Triggers UpdateItem event
        /// </summary>
        /// <param name="index">The index where you want to get or put the item</param>
        /// <returns>Item which is requested by the index</returns>
        public T this[int index]
        {
            get
            {
                this.rwLock.AcquireReaderLock(this.timeout);
                T item;
                try
                {
                    item = this.itemList[index];
                }
                finally
                {
                    this.rwLock.ReleaseReaderLock();
                }

                return item;
            }
            set
            {
                this.rwLock.AcquireWriterLock(this.timeout);
                try
                {
                    this.itemList[index] = value;
                }
                finally
                {
                    this.rwLock.ReleaseWriterLock();
                }

                this.updateItemEvent.Set();
            }
        }
        #endregion

        #region ICollection<T> Members
        /// <summary>
        /// Semantically equivilant to List.Add() (inherited from ICollection)
        ///  - Triggers NewItem event
        /// </summary>
        /// <param name="item">Item being added</param>
        public void Add(T item)
        {
            this.rwLock.AcquireWriterLock(this.timeout);
            this.itemList.Add(item);
            this.rwLock.ReleaseWriterLock();

            this.newItemEvent.Set();
        }

        /// <summary>
        /// Semantically equivilant to List.Clear() (inherited from ICollection)
        ///  - Triggers RemoveItem event
        /// </summary>
        public void Clear()
        {
            this.rwLock.AcquireWriterLock(this.timeout);
            this.itemList.Clear();
            this.rwLock.ReleaseWriterLock();

            // Signalled even when the list was already empty.
            this.removeItemEvent.Set();
        }

        /// <summary>
        /// Semantically equivilant to List.Contains()  (inherited from ICollection)
        /// </summary>
        /// <param name="item">Item you wish to check if it exists in the collection</param>
        /// <returns>Returns true/false if the collection contains (true) or does not contain (false) the requested item</returns>
        public bool Contains(T item)
        {
            this.rwLock.AcquireReaderLock(this.timeout);
            bool found = this.itemList.Contains(item);
            this.rwLock.ReleaseReaderLock();

            return found;
        }

        /// <summary>
        /// Semantically equivilant to List.CopyTo() (inherited from ICollection)
        ///  - Triggers NewItem event
        /// </summary>
        /// <param name="array">Destination array which receives the list contents</param>
        /// <param name="arrayIndex">Destination array index where the list contents will be copied.</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            this.rwLock.AcquireWriterLock(this.timeout);
            try
            {
                this.itemList.CopyTo(array, arrayIndex);
            }
            finally
            {
                this.rwLock.ReleaseWriterLock();
            }

            this.newItemEvent.Set();
        }

        /// <summary>
        /// Semantically equivilant to List.IsReadOnly() (inherited from ICollection)
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                bool readOnly = false;
                lock (this.readOnlyLock)
                {
                    readOnly = this.isReadOnly;
                }

                return readOnly;
            }
        }

        /// <summary>
        /// Semantically equivilant to List.Remove() (inherited from ICollection)
        ///  - Triggers RemovedItem event
        /// </summary>
        /// <param name="item">Item which you wish to remove from the collection</param>
        /// <returns>Returns true/false if the item was removed</returns>
        public bool Remove(T item)
        {
            this.rwLock.AcquireWriterLock(this.timeout);
            bool removed = this.itemList.Remove(item);
            this.rwLock.ReleaseWriterLock();

            // Signalled whether or not an item was actually removed; check the return value to
            // know.
            this.removeItemEvent.Set();

            return removed;
        }
        #endregion


        #region IEnumerable<T> Members
        /// <summary>
        /// Semantically equivilant to List.GetEnumerator() (inherited from IEnumerable)
        /// </summary>
        /// <returns></returns>
        public IEnumerator<T> GetEnumerator()
        {
            // The enumerator walks a copy taken under the reader lock, so later changes to the
            // list do not disturb an iteration in progress.
            this.rwLock.AcquireReaderLock(this.timeout);
            IEnumerator<T> enumerator = (IEnumerator<T>)new List<T>(this.itemList).GetEnumerator();
            this.rwLock.ReleaseReaderLock();

            return enumerator;
        }
        #endregion

        #region IEnumerable Members
        /// <summary>
        /// Semantically equivilant to List.GetEnumerator() (inherited from IEnumerable)
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            this.rwLock.AcquireReaderLock(this.timeout);
            IEnumerator enumerator = (IEnumerator)new List<T>(this.itemList).GetEnumerator();
            this.rwLock.ReleaseReaderLock();

            return enumerator;
        }
        #endregion

        /// <summary>
        /// Internal Dispose method which is used by both the destructor and the public dispose which implements the IDisposable pattern.
        /// 
        /// This sets the disposingEvent, clears the list and triggers the RemoveItem event to notify consumers.
        /// </summary>
        /// <param name="disposing">Dispose state of the item (if this it is being disposed)</param>
        public void Dispose(bool disposing)
        {
            // A second call returns early. The flag is set only at the end, after the list is
            // cleared.
            ILCLogging.LogEnter(disposing);

            if (this.isDisposed)
            {
                ILCLogging.LogExit("early Disposed");
                return;
            }

            // Set before clearing, so waiters learn of disposal before the remove signal that
            // follows.
            this.disposingEvent.Set();

            this.rwLock.AcquireWriterLock(this.timeout);
            this.itemList.Clear();
            this.rwLock.ReleaseWriterLock();
            this.removeItemEvent.Set();

            ILCLogging.LogExit();

            this.isDisposed = true;
        }

        /// <summary>
        /// Public dispose method which disposes and surpresses finalization (not implementing the standard pattern)
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // The finalizer is suppressed after an explicit Dispose, so clearing does not run a
            // second time.
            GC.SuppressFinalize(this);
        }
    }
}

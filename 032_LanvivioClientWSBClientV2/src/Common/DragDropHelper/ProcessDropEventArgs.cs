using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace Lanvivio.Client.WSBClientV2.Common.DragDropHelper
{
    /// <summary>
    /// Event data for a drop on a list: the list's items, the dropped item, where it was and
    /// where it was dropped. OldIndex is -1 for an item dragged in from outside the list. The
    /// handler moves the item itself and reports the result in Effects.
    /// </summary>
    public class ProcessDropEventArgs<T> : EventArgs where T : class
    {
        private readonly ObservableCollection<T> itemsSource;
        private readonly T dataItem;
        private readonly int oldIndex;
        private readonly int newIndex;
        private DragDropEffects effects;

        public ProcessDropEventArgs(ObservableCollection<T> itemsSource, T dataItem, int oldIndex, int newIndex, DragDropEffects effects)
        {
            this.itemsSource = itemsSource;
            this.dataItem = dataItem;
            this.oldIndex = oldIndex;
            this.newIndex = newIndex;
            this.effects = effects;
        }

        public ObservableCollection<T> ItemsSource
        {
            get { return this.itemsSource; }
        }

        public T DataItem
        {
            get { return this.dataItem; }
        }

        public int OldIndex
        {
            get { return this.oldIndex; }
        }

        public int NewIndex
        {
            get { return this.newIndex; }
        }

        public DragDropEffects Effects
        {
            get { return this.effects; }
            set { this.effects = value; }
        }
    }
}

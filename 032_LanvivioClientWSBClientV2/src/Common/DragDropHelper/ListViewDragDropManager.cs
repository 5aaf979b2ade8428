/*
 * Hooks into a ListView's tunnelling mouse events and its drag events. A left press records the
 * item index under the mouse and the position. A move beyond the system drag distance starts
 * DragDrop.DoDragDrop with that item as the data and can show a faded picture of it. DragOver
 * accepts only data of type T and moves the picture, and Drop works out the old and new indexes.
 * DoDragDrop blocks until the drop or cancel, so its finally block runs after OnDrop and resets
 * the shared flags and the adorner.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Rectangle = System.Windows.Shapes.Rectangle;

namespace Lanvivio.Client.WSBClientV2.Common.DragDropHelper
{
    /// <summary>
    /// Lets the user reorder the items of a WPF ListView by dragging them. The items must come
    /// from an ObservableCollection. On a drop, ProcessDrop is raised when it has handlers;
    /// otherwise the dragged item is moved to the drop position.
    /// </summary>
    public class ListViewDragDropManager<T> where T : class
    {
        /// <summary>
        /// Handlers are attached and detached only through the ListView property.
        /// </summary>
        private ListView listView;
        private bool showDragAdorner = true;
        private double dragAdornerOpacity = 0.7;
        private bool isDragInProgress;
        private bool canInitiateDrag;
        /// <summary>
        /// -1 when the last press was not on an item.
        /// </summary>
        private int indexToSelect = -1;
        /// <summary>
        /// Measured relative to the list, like every later position.
        /// </summary>
        private Point mouseDownPosition;
        private DragAdorner dragAdorner;

        public event EventHandler<ProcessDropEventArgs<T>> ProcessDrop;

        public ListViewDragDropManager()
        {
        }

        public ListViewDragDropManager(ListView listView)
        {
            // Goes through the property so that the handlers are attached.
            this.ListView = listView;
        }

        /// <summary>
        /// The list whose items are dragged. Setting it moves the mouse handling to that list.
        /// </summary>
        public ListView ListView
        {
            get { return this.listView; }
            set
            {
                // Returning early for the same list stops the handlers from being attached twice.
                if (this.listView == value)
                {
                    return;
                }
                // Detaching first means the old list no longer drives this manager.
                if (this.listView != null)
                {
                    this.listView.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
                    this.listView.PreviewMouseMove -= OnPreviewMouseMove;
                    this.listView.DragOver -= OnDragOver;
                    this.listView.DragLeave -= OnDragLeave;
                    this.listView.Drop -= OnDrop;
                }
                this.listView = value;
                if (this.listView != null)
                {
                    // Without AllowDrop the list would never receive DragOver or Drop.
                    this.listView.AllowDrop = true;
                    this.listView.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
                    this.listView.PreviewMouseMove += OnPreviewMouseMove;
                    this.listView.DragOver += OnDragOver;
                    this.listView.DragLeave += OnDragLeave;
                    this.listView.Drop += OnDrop;
                }
            }
        }

        /// <summary>
        /// Shows a copy of the dragged item under the mouse while dragging.
        /// </summary>
        public bool ShowDragAdorner
        {
            get { return this.showDragAdorner; }
            set { this.showDragAdorner = value; }
        }

        public double DragAdornerOpacity
        {
            get { return this.dragAdornerOpacity; }
            set { this.dragAdornerOpacity = value; }
        }

        public bool IsDragInProgress
        {
            get { return this.isDragInProgress; }
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The Preview event sees the press before the item does, and because Handled is not
            // set, normal selection still happens.
            this.indexToSelect = IndexUnderMouse(e);
            this.canInitiateDrag = this.indexToSelect > -1;
            this.mouseDownPosition = e.GetPosition(this.listView);
        }

        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (!this.canInitiateDrag || this.isDragInProgress || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            Vector moved = e.GetPosition(this.listView) - this.mouseDownPosition;
            // The drag starts when either axis reaches its minimum. For a minimum of 4 pixels on
            // both axes, a move of (5, 0) starts it and a move of (3, 3) does not.
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }

            // An item that is not a T starts no drag.
            T item = this.listView.Items[this.indexToSelect] as T;
            if (item == null)
            {
                return;
            }

            // ContainerFromIndex returns null for an item without a generated container; the drag
            // then goes ahead without a picture.
            ListViewItem itemContainer = this.listView.ItemContainerGenerator.ContainerFromIndex(this.indexToSelect) as ListViewItem;
            AdornerLayer layer = this.showDragAdorner && itemContainer != null ? AdornerLayer.GetAdornerLayer(this.listView) : null;
            if (layer != null)
            {
                this.dragAdorner = new DragAdorner(this.listView, itemContainer, this.dragAdornerOpacity);
                layer.Add(this.dragAdorner);
            }

            // Set while DoDragDrop blocks, so mouse moves during the drag do not start a second
            // one.
            this.isDragInProgress = true;
            try
            {
                DragDrop.DoDragDrop(this.listView, item, DragDropEffects.Move | DragDropEffects.None);
            }
            finally
            {
                // Runs even when the drag throws. Clearing canInitiateDrag means a new press is
                // needed before the next drag.
                this.isDragInProgress = false;
                this.canInitiateDrag = false;
                RemoveDragAdorner();
            }
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            // Data of type T is accepted from any source, not only from this list.
            e.Effects = e.Data.GetDataPresent(typeof(T)) ? DragDropEffects.Move : DragDropEffects.None;
            if (this.dragAdorner != null)
            {
                this.dragAdorner.SetPosition(e.GetPosition(this.listView));
            }
        }

        private void OnDragLeave(object sender, DragEventArgs e)
        {
            if (this.dragAdorner != null)
            {
                // Hidden rather than removed; the next DragOver makes it visible again through
                // SetPosition.
                this.dragAdorner.Visibility = Visibility.Collapsed;
            }
        }

        private void OnDrop(object sender, DragEventArgs e)
        {
            // Only an ObservableCollection<T> source is handled; otherwise the drop is left
            // unhandled.
            ObservableCollection<T> itemsSource = this.listView.ItemsSource as ObservableCollection<T>;
            T data = e.Data.GetData(typeof(T)) as T;
            if (itemsSource == null || data == null)
            {
                return;
            }

            // -1 when the dropped item is not in this list, which leads to an insert below.
            int oldIndex = itemsSource.IndexOf(data);
            int newIndex = IndexUnderMouse(e);
            if (newIndex < 0)
            {
                // Dropped below the last item.
                newIndex = itemsSource.Count - 1;
            }
            // An empty collection gives -1 after the adjustment above. Dropping an item on its own
            // index, for example 2 onto 2, does nothing.
            if (oldIndex == newIndex || newIndex < 0)
            {
                return;
            }

            if (this.ProcessDrop != null)
            {
                ProcessDropEventArgs<T> args = new ProcessDropEventArgs<T>(itemsSource, data, oldIndex, newIndex, e.AllowedEffects);
                this.ProcessDrop(this, args);
                // The handler decides the outcome and reports it through args.Effects.
                e.Effects = args.Effects;
            }
            else
            {
                if (oldIndex > -1)
                {
                    // For example, with four items, dragging index 0 below the last one moves it
                    // to index 3.
                    itemsSource.Move(oldIndex, newIndex);
                }
                else
                {
                    itemsSource.Insert(newIndex, data);
                }
                e.Effects = DragDropEffects.Move;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Separate overloads are needed because the two argument types share no GetPosition
        /// member. The scan is linear, and items without a container never match.
        /// </summary>
        private int IndexUnderMouse(MouseEventArgs e)
        {
            for (int index = 0; index < this.listView.Items.Count; index++)
            {
                if (IsUnderMouse(this.listView.ItemContainerGenerator.ContainerFromIndex(index) as ListViewItem, e.GetPosition))
                {
                    return index;
                }
            }
            return -1;
        }

        private int IndexUnderMouse(DragEventArgs e)
        {
            for (int index = 0; index < this.listView.Items.Count; index++)
            {
                if (IsUnderMouse(this.listView.ItemContainerGenerator.ContainerFromIndex(index) as ListViewItem, e.GetPosition))
                {
                    return index;
                }
            }
            return -1;
        }

        private static bool IsUnderMouse(ListViewItem itemContainer, Func<IInputElement, Point> getPosition)
        {
            if (itemContainer == null)
            {
                return false;
            }
            Rect bounds = VisualTreeHelper.GetDescendantBounds(itemContainer);
            // GetDescendantBounds is in the item's own coordinates, so the mouse position is taken
            // relative to the item too.
            return bounds.Contains(getPosition(itemContainer));
        }

        private void RemoveDragAdorner()
        {
            if (this.dragAdorner != null)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(this.listView);
                if (layer != null)
                {
                    layer.Remove(this.dragAdorner);
                }
                // Cleared so that OnDragOver and OnDragLeave stop touching a removed adorner.
                this.dragAdorner = null;
            }
        }

        /// <summary>
        /// Draws a faded picture of the dragged item at the mouse position.
        /// </summary>
        private class DragAdorner : Adorner
        {
            /// <summary>
            /// Filled with a VisualBrush, so it mirrors the item's current look.
            /// </summary>
            private readonly Rectangle picture;
            private Point position;

            public DragAdorner(UIElement adornedElement, FrameworkElement item, double opacity)
                : base(adornedElement)
            {
                this.picture = new Rectangle();
                this.picture.Width = item.ActualWidth;
                this.picture.Height = item.ActualHeight;
                this.picture.Fill = new VisualBrush(item);
                this.picture.Opacity = opacity;
                // Keeps the picture from being hit-tested, so drag events under the mouse go to
                // the list.
                this.IsHitTestVisible = false;
                // Together with VisualChildrenCount and GetVisualChild, this makes the rectangle
                // the adorner's only visual child.
                this.AddVisualChild(this.picture);
            }

            public void SetPosition(Point mousePosition)
            {
                this.position = mousePosition;
                this.Visibility = Visibility.Visible;
                AdornerLayer layer = this.Parent as AdornerLayer;
                if (layer != null)
                {
                    // Asks the layer to place the adorner again, which reads GetDesiredTransform
                    // with the new position.
                    layer.Update(this.AdornedElement);
                }
            }

            protected override int VisualChildrenCount
            {
                get { return 1; }
            }

            protected override Visual GetVisualChild(int index)
            {
                return this.picture;
            }

            protected override Size MeasureOverride(Size constraint)
            {
                this.picture.Measure(constraint);
                return this.picture.DesiredSize;
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                this.picture.Arrange(new Rect(finalSize));
                return finalSize;
            }

            public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
            {
                GeneralTransformGroup group = new GeneralTransformGroup();
                group.Children.Add(base.GetDesiredTransform(transform));
                // The left edge sits at the mouse and the picture is centred on it vertically: a
                // picture 20 high with the mouse at (50, 100) has its top-left corner at (50, 90).
                group.Children.Add(new TranslateTransform(this.position.X, this.position.Y - this.picture.Height / 2));
                return group;
            }
        }
    }
}

using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Drawing = System.Drawing;
using Properties = Lanvivio.Client.ClientCommon.Properties;

namespace Lanvivio.Client.ClientCommon.UserControls
{
    /// <summary>
    /// Image control that plays an animated System.Drawing bitmap by turning each frame into a new
    /// BitmapSource. Animation does not begin on load; a caller must call StartAnimate.
    /// </summary>
    public class AnimatedGIFControl : Image
    {
        #region Variables

        /// <summary>
        /// This member holds the BitmapSource instance of the animated image.
        /// </summary>
        private BitmapSource _bitmapSource = null;

        /// <summary>
        /// A 'FrameUpdatedEventHandler' instance is spawn when one frame of
        /// the animated image is ready to be updated.
        /// </summary>
        public delegate void FrameUpdatedEventHandler();

        #endregion

        #region Win32

        /// <summary>
        /// This Win32 function is required in order to avoid memory leaks.
        /// It will be used in order to release unused memory from shared
        /// GDI objects like GDI bitmaps.
        /// </summary> 
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern Boolean DeleteObject(IntPtr hObject);

        #endregion

        #region Public members

        /// <summary>
        /// This public Bitmap object holds the image that will be animated.
        /// </summary>
        public Drawing.Bitmap BitmapAnimated { get; set; }

        #endregion

        #region Event/delegate handlers

        /// <summary>
        /// This method override is needed in order to initialize the animated gif
        /// behaviour by attaching the required event-handlers.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInitialized(EventArgs e)
        {
            // Handlers are attached here so they exist before Loaded can fire.
            base.OnInitialized(e);

            // Bind the general events.
            this.Loaded += AnimatedGIFControl_Loaded;
            // Unloading stops the animation so ImageAnimator no longer holds a callback to this
            // control.
            this.Unloaded += AnimatedGIFControl_Unloaded;
        }

        /// <summary>
        /// This method is the universal event-handler used to update the
        /// animation frames of the currently specified image.
        /// </summary>
        /// <param name="sender">The Bitmap instance (base image).</param>
        /// <param name="e"></param>
        private void OnFrameChanged(Object sender, EventArgs e)
        {
            // This event is raised from a background thread.
            // Hence, it doesn't have access to UI elements. Let's
            // dispatch this call.

            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new FrameUpdatedEventHandler(FrameUpdatedCallback));
        }

        /// <summary>
        /// This function should be called when the instance is
        /// associated with an event that occurs when the image is about to
        /// be loaded/shown in the application's main window.
        /// </summary>
        /// <param name="sender">The animated image control instance.</param>
        /// <param name="e"></param>
        private void AnimatedGIFControl_Loaded(object sender, RoutedEventArgs e)
        {
            // With no bitmap given, the ProgressIndicator resource is used; if that is also null
            // the control shows nothing.
            if (BitmapAnimated == null )
            {
                if (Properties.Resource.ProgressIndicator != null)
                {
                    BitmapAnimated = Properties.Resource.ProgressIndicator;
                }
            }

            if (BitmapAnimated != null)
            {
                // Assigns an initial size to the animated image.
                this.Width = BitmapAnimated.Width;
                // Size follows the bitmap's pixel width and height.
                this.Height = BitmapAnimated.Height;

                // Load the image source instance.
                _bitmapSource = GetBitmapSource();
                // Shows the first frame straight away instead of waiting for a frame change.
                this.Source = _bitmapSource;
            }
        }

        /// <summary>
        /// This function should be called when the instance is
        /// disassociated to the application's main window.
        /// </summary>
        /// <param name="sender">The animated image control instance.</param>
        /// <param name="e"></param>
        private void AnimatedGIFControl_Unloaded(object sender, RoutedEventArgs e)
        {
            StopAnimate();
        }

        #endregion

        #region Controller methods

        /// <summary>
        /// This function is the controller used to begin animating the image.
        /// </summary>
        public void StartAnimate()
        {
            // ImageAnimator raises OnFrameChanged on a worker thread for each frame;
            // BitmapAnimated must be set first, so call this after Loaded.
            Drawing.ImageAnimator.Animate(BitmapAnimated,
                new EventHandler(this.OnFrameChanged));
        }

        /// <summary>
        /// This function is the controller used to stop animating the image.
        /// </summary>
        public void StopAnimate()
        {
            // Must pass the same handler method as StartAnimate so ImageAnimator can match and
            // remove it.
            Drawing.ImageAnimator.StopAnimate(BitmapAnimated,
                new EventHandler(this.OnFrameChanged));
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// This function is called when the frame is ready to be updated and
        /// the base image's UI components should be called to refresh.
        /// </summary>
        private void FrameUpdatedCallback()
        {
            // Moves the bitmap to its current frame before it is copied; without this the same
            // frame would repeat.
            Drawing.ImageAnimator.UpdateFrames();

            if (_bitmapSource != null)
            {
                // Freezes the previous source before a new one replaces it.
                _bitmapSource.Freeze();
            }

            // Convert the bitmap to a BitmapSource instance.
            _bitmapSource = GetBitmapSource();
            // A new source object replaces the old one on each frame so the Image sees a change
            // and redraws.
            this.Source = _bitmapSource;

            // Force the animated image to be re-rendered.
            this.InvalidateVisual();
        }

        /// <summary>
        /// This function will convert from a Bitmap type the an BitmapSource type
        /// which is compatible with the underlying image control type.
        /// </summary>
        /// <returns></returns>
        private BitmapSource GetBitmapSource()
        {
            // Each call makes a GDI bitmap handle; it is freed in finally so a failed conversion
            // does not leak one handle per frame.
            IntPtr handle = IntPtr.Zero;
            try
            {
                handle = BitmapAnimated.GetHbitmap();
                // The WPF bitmap is a copy, so the GDI handle can be deleted right after.
                _bitmapSource = Imaging.CreateBitmapSourceFromHBitmap(
                    handle, IntPtr.Zero, Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                if (handle != IntPtr.Zero)
                {
                    // GDI bitmaps are not freed by the garbage collector and must be deleted
                    // explicitly.
                    DeleteObject(handle);
                }
            }

            return _bitmapSource;
        }

        #endregion
    }
}

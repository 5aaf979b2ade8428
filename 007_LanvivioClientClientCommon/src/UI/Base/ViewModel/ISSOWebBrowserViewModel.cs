namespace Lanvivio.Client.ClientCommon.UI.Base.ViewModel
 {
     using Lanvivio.Client.ClientCommon.WPF.ViewModels;

     /// <summary>
     /// Describes the publicly exposed members from the Login Entity ViewModel.
     /// </summary>
     public interface ISSOWebBrowserViewModel
     {
         /// <summary>
         /// Gets or sets a value indicating whether login button is enabled or not.
         /// </summary>
         bool IsLoginEnabled { get; set; }

         /// <summary>
         /// Gets or sets a value indicating whether the dialog is closed with which result.
         /// </summary>
         bool? IsDialogResult { get; set; }

         /// <summary>
         /// Close Window.
         /// </summary>
         void CloseView();
     }
 }

using System;
using System.Collections;
using System.Collections.Generic;

using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;


namespace Lanvivio.ConfigManagerUI.Interfaces
{
    /// <summary>
    /// Account list page; ValidateUser and RemoveUser carry the row acted on and the result back to
    /// the view.
    /// </summary>
    public interface IUserManagementOptionView : IBaseOptionsView
    {
        event EventHandler<ValidateUserEventArgs> ValidateUser;
        event EventHandler<ValidateUserEventArgs> RemoveUser;

        void ShowData(ICollection<ManageUser> users);
        

        ///<summary>
        /// Pops up a new window exposing username and password edit
        /// controls populated based on the provided ManageUser object.
        /// User may edit or cancel this function. On completion the
        /// function caller must examine the user info contained in
        /// the ManagerUser object and return value to determine if
        /// user chose to save or cancel and edit windows values 
        ///</summary>
        ///<returns>The password entered by the user; userAction holds
        /// the action the user chose</returns>
        string ShowValidateUserForm(ManageUser user, 
                                     bool dmsAdminChecked, 
                                     bool enableDmsCheckBox, 
                                     out string userAction);
        
        string ViewTitle { set;}
        /// <summary>
        /// Asks whether to override an existing login with the given message; true retries with a
        /// forced login.
        /// </summary>
        bool OverrideLogin(string errMsg);

        /// <summary>
        /// Read after the validate form closes to get the admin box state the user chose.
        /// </summary>
        bool DMSAdminChecked { get; set; }

    }
}

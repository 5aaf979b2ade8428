/*
 * Content pane of a workspace. The caller binds a UIContentList or sets a BindingList, toggles
 * copy, paste, drop, ArcEnable, effective date and declaration, and receives user requests through
 * ProcessAction and DoubleClick. It also builds custom-field columns, redraws or selects single
 * items, and shows bubbles, errors and yes-or-no confirmations.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using System.ComponentModel;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Common;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails
{
    public interface IWorkspaceDetailsView : IView
    {
        BindingList<UIContentItem> ContentList { 
            get;
            set;
        }

        bool MarkDeleted { set; }

        WorkspaceDetailsViewPresenter Presenter { get; }

        bool ArcEnable { set; }

        bool AllowCopy { get; set; }
        bool AllowPaste { get; set; }

        bool DropAllowed { set; }

        bool KeyDownCheck { set; get; }
        bool EffectiveDateEnabled { set;}
        bool DeclarationEnabled{ set;}

        event EventHandler<ActionEventArgs> ProcessAction;

        void BindContents(UIContentList uiContentList);

        bool ReDrawItem(UIContentItem olditem, UIContentItem newItem);

        void ClearDetailsView();

        event EventHandler<FocusEventArgs> DoubleClick;

        void EnablePaste(bool enable);

        void SetAvailableActions(ICollection<AvailableActions> availableActions);

        void ShowBubble(string message, string title);

        void EditPubSettings(bool isReplaceDocument);
        void Rename();

        void SelectThisItem(UIContentItem selectItem);

        void ShowContextMenuItem(Lanvivio.Common.AvailableActions action, bool value);

        void GetEditorText();
        void PasteEditorText();

        void RefreshDetailsView();
        /// <summary>
        /// Every column built from columnsList gets the single width passed in.
        /// </summary>
        void CreateColumnsForCustomFields(ICollection<UICustomFieldItem> columnsList,int width);
        void ShowErrorMessage(string title, string errorMessage);
        Boolean ShowConfirmationMessage(String message);

    }

    /// <summary>
    /// ScrollDirection numbers its members explicitly: None is 0, Up is 1 and Down is 2. A
    /// default-initialised value therefore reads as None.
    /// </summary>
    public enum ScrollDirection { None = 0, Up = 1, Down=2 };

}

using System;
using System.Collections.Generic;

using Lanvivio ;
using Lanvivio.Common;

namespace Lanvivio.Common.BusinessObject.Interface
{    
    /// <summary>
    /// Shared base for every client business object: identity, display data, custom fields and
    /// actions.
    /// </summary>
    public interface IBusinessObject
    {                
        ObjectId Id
        {
            get;
        }
                
        /// <summary>
        /// Takes a boxed enum value, so each implementation compares it against its own status enum
        /// type.
        /// </summary>
        bool hasStatus(System.ValueType cStatus);
        
        /// <summary>
        /// Boxed status value whose enum type depends on the implementing class.
        /// </summary>
        System.ValueType DisplayStatus
        {
            get;
        }
        
        string DisplayName
        {
            get;
        }

        CustomFields.ICustomFieldValue[] CustomFields
        {
            get;
        }

        /// <summary>
        /// Get all the "available" actions, w/o regards to which type of
        /// proxy is available to perform the action.
        /// </summary>
        /// <param name="cont">Check in object</param>
        /// <returns></returns>
        List<AvailableActions> getAvailableActions(IBusinessObject[] cont);
        
		/// <summary>
		/// Save and cancel work on custom field edits that are still pending on this object.
		/// </summary>
		WSBResponse SaveCustomFieldsChanges();

		WSBResponse CancelCustomFieldsChanges();

        /// <summary>
        /// Set through SetSelectedForCloning, which returns the server response.
        /// </summary>
        bool IsSelectedForClone { get; } 
        
        WSBResponse SetSelectedForCloning( bool selected );

        /// <summary>
        /// Saves changes to document CF created during review
        /// </summary>
        /// <returns>WSBResponse</returns>
        WSBResponse SaveDocumentReviewResultCFChanges(CustomFieldType customFieldType);
    }    
}

namespace Lanvivio.Common.BusinessObject.Interface
{
	/// <summary>
	///	User permissions for document links
	/// </summary>
	public interface IUserPermission : IBusinessObject
	{
		/// <summary>
		///	Gets or Sets the permission
		/// </summary>
		IPermission Permission { get; set; }

		/// <summary>
		///	Gets or Sets the Workspace User
		/// </summary>
		IWorkspaceUser WorkspaceUser { get; set; }
		/// <summary>
		/// Gets the permission text
		/// </summary>
		/// <returns></returns>
		string GetPermissionText();
	}
}

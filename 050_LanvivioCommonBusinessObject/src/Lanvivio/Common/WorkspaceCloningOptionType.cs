/*
 * Serializable list of the parts a workspace clone can cover. Implicit values run from Users = 0
 * to TOCTemplate = 43 in declaration order. They are not flags, so a single value names one
 * option, and inserting a member mid-list shifts the number of every later one.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public enum WorkspaceCloningOptionType
	{
		Users,
		Groups,
		Documents,
		Folders,
		Workflow,
		BPM,
		Tags,
		Binders,
		CaseProcess,
		QnA,
		DocumentPermission,
		FolderPermission,
		NamingConvention,
		ExchangeSettingsCustomFields,
		SplashSettings,
		FooterSettings,
		ActivityHistory,
		ILViewerSettings,
		MobileSettings,
		CollaborationSettings,
		AlertConfigurationOptions,
		Level1Rights,
		GroupBP,
		AnnouncementorReminder,
		BannerMessage,
		UserAccessLogging,
		Plugin,
		ECM,
		Exchange,
		Workspace,
		MetadataDocument,
		Content,
		Security,
		BusinessProcess,
		GeneralSettings,
		BankingSettings,
		PermissionSettings,
		BackgroundIndex,
		DisableMetaDataSync,
		Notes,
		Tasks,
		SplashScreen,
		EmailTemplate,
		TOCTemplate
	}
}

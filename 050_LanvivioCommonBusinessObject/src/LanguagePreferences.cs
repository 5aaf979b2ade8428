/*
 * Maps between the UserLanguage enum, culture names and localized language display names.
 * GetAvailableLanguages rebuilds a shared static dictionary of fifteen languages and their names
 * from ILResources. GetLanguageFromString reads that dictionary, filling it first if it is empty.
 * The culture lookups are independent switch tables that fall back to English for anything
 * unrecognized. The three client-id constants are compared against
 * ConnectionParameters.GetClientId.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Common.BusinessObject
{
    public static class LanguagePreferences
    {
        /// <summary>
        /// Shared by every caller and rebuilt on each GetAvailableLanguages call, so it holds the
        /// display names current at the last rebuild.
        /// </summary>
        private static Dictionary<UserLanguage, string> m_langs = new Dictionary<UserLanguage, string>();
        public const string DALVIRIA_CLIENT_ID = "ILC-WSB";
		public const string FILESPLIT_CLIENT_ID = "ILC-FileSplit";
		public const string MELTEVEL_CLIENT_ID = "MELTEVEL";
        public static List<string> GetAvailableLanguages()
        {
            List<string> slist = null;
            // Clearing first lets the fixed Add calls below run on every call; without it, the
            // second call would throw ArgumentException for duplicate keys.
            if (m_langs.Count > 0)
            {
                m_langs.Clear();
            }
            m_langs.Add(UserLanguage.English, ILResources.ILResources.GetEnumString(UserLanguage.English));
            m_langs.Add(UserLanguage.Japanese, ILResources.ILResources.GetEnumString(UserLanguage.Japanese));
            m_langs.Add(UserLanguage.English_International, ILResources.ILResources.GetEnumString(UserLanguage.English_International));
            m_langs.Add(UserLanguage.French, ILResources.ILResources.GetEnumString(UserLanguage.French));
            m_langs.Add(UserLanguage.German, ILResources.ILResources.GetEnumString(UserLanguage.German));
            m_langs.Add(UserLanguage.Portuguese, ILResources.ILResources.GetEnumString(UserLanguage.Portuguese));
            m_langs.Add(UserLanguage.Spanish, ILResources.ILResources.GetEnumString(UserLanguage.Spanish));
            m_langs.Add(UserLanguage.Chinese, ILResources.ILResources.GetEnumString(UserLanguage.Chinese));
            m_langs.Add(UserLanguage.Russian, ILResources.ILResources.GetEnumString(UserLanguage.Russian));
            m_langs.Add(UserLanguage.Korean, ILResources.ILResources.GetEnumString(UserLanguage.Korean));
            m_langs.Add(UserLanguage.Italian, ILResources.ILResources.GetEnumString(UserLanguage.Italian));
            m_langs.Add(UserLanguage.Dutch, ILResources.ILResources.GetEnumString(UserLanguage.Dutch));
			m_langs.Add(UserLanguage.Swedish, ILResources.ILResources.GetEnumString(UserLanguage.Swedish));
            m_langs.Add(UserLanguage.Turkish, ILResources.ILResources.GetEnumString(UserLanguage.Turkish));
            m_langs.Add(UserLanguage.Greek, ILResources.ILResources.GetEnumString(UserLanguage.Greek));

			// @BugFix: 240384
			{
				if ((ConnectionParameters.GetClientId() != DALVIRIA_CLIENT_ID) && (ConnectionParameters.GetClientId() != FILESPLIT_CLIENT_ID) && (ConnectionParameters.GetClientId() != MELTEVEL_CLIENT_ID))
						m_langs[UserLanguage.Italian] = ILResources.ILResources.GetEnumString(UserLanguage.Italian);
			}

            // Returns only the display names, in the dictionary's enumeration order, as a new list
            // on each call.
            slist = new List<string>();
            Dictionary<UserLanguage, string>.Enumerator e = m_langs.GetEnumerator();
            while (e.MoveNext())
            {
                slist.Add(e.Current.Value);
            }
            return slist;
        }
        /// <summary>
        /// Unlisted values fall to the default. English_International also yields "EN-US", so a
        /// round trip loses it: GetUserLangEnumFormCulture("EN-GB") gives English_International,
        /// this method returns "EN-US", and mapping that back gives English.
        /// </summary>
        public static string GetCultureNameFromLanguage(UserLanguage lang)
        {
            switch (lang)
            {
                case UserLanguage.English:
                    return "EN-US";
                case UserLanguage.English_International:
                    return "EN-US"; // was EN-GB
                case UserLanguage.Japanese:
                    return "JA-JP";
                case UserLanguage.French:
                    return "FR-FR";
                case UserLanguage.German:
                    return "DE-DE";
                case UserLanguage.Portuguese:
                    return "PT-BR";
                case UserLanguage.Spanish:
                    return "ES-ES";
                case UserLanguage.Chinese:
                    return "ZH-CN";
                case UserLanguage.Russian:
                    return "RU-RU";
                case UserLanguage.Korean:
                    return "KO-KR";
                case UserLanguage.Italian:
                    return "IT-IT";
                case UserLanguage.Greek:
                    return "EL-GR";
                case UserLanguage.Dutch:
                    return "NL-NL";
				case UserLanguage.Swedish:
					return "SV-SE";
                case UserLanguage.Turkish:
                    return "TR-TR";
                default:
                    return "EN-US";
            }
        }

		public static UserLanguage GetUserLangEnumFormCulture(string culture)
		{
			UserLanguage lang = UserLanguage.English;
			// Upper-casing makes matching case-insensitive, so "fr-fr" gives French, while a null
			// culture throws NullReferenceException here. "ZH-CN" and "ZH-CHS" both map to
			// Chinese, and any other string, such as "EN-AU", falls back to English.
			switch (culture.ToUpper())
			{
				case "EN-US":
					lang = UserLanguage.English;
					break;
				case "EN-GB":
					lang = UserLanguage.English_International;
					break;
				case "JA-JP":
					lang = UserLanguage.Japanese;
					break;
				case "FR-FR":
					lang = UserLanguage.French;
					break;
				case "DE-DE":
					lang = UserLanguage.German;
					break;
				case "PT-BR":
					lang = UserLanguage.Portuguese;
					break;
				case "ES-ES":
					lang = UserLanguage.Spanish;
					break;
				case "ZH-CN":
				case "ZH-CHS":
					lang = UserLanguage.Chinese;
					break;
				case "RU-RU":
					lang = UserLanguage.Russian;
					break;
				case "KO-KR":
					lang = UserLanguage.Korean;
					break;
				case "IT-IT":
					lang = UserLanguage.Italian;
					break;
				case "TR-TR":
					lang = UserLanguage.Turkish;
					break;
				case "SV-SE":
					lang = UserLanguage.Swedish;
					break;
				case "NL-NL":
					lang = UserLanguage.Dutch;
					break;
				case "EL-GR":
					lang = UserLanguage.Greek;
					break;
				default:
					lang = UserLanguage.English;
					break;
			}
			return lang;
		}

        /// <summary>
        /// Applies the same culture table as GetUserLangEnumFormCulture, then returns the localized
        /// display name from ILResources; an unknown culture therefore yields the name for English.
        /// </summary>
        public static string GetLanguageNameFromCulture(string culture)
        {
            UserLanguage lang = UserLanguage.English;
            switch (culture.ToUpper())
            {
                case "EN-US":
                    lang = UserLanguage.English;
                    break;
                case "EN-GB":
                    lang = UserLanguage.English_International;
                    break;
                case "JA-JP":
                    lang = UserLanguage.Japanese;
                    break;
                case "FR-FR":
                    lang = UserLanguage.French;
                    break;
                case "DE-DE":
                    lang = UserLanguage.German;
                    break;
                case "PT-BR":
                    lang = UserLanguage.Portuguese;
                    break;
                case "ES-ES":
                    lang = UserLanguage.Spanish;
                    break;
                case "ZH-CN":
                case "ZH-CHS": // @BugFix: 337345: Added china language code
                    lang = UserLanguage.Chinese;
                    break;
                case "RU-RU":
                    lang = UserLanguage.Russian;
                    break;
                case "KO-KR":
                    lang = UserLanguage.Korean;
                    break;
                case "IT-IT":
                    lang = UserLanguage.Italian;
                    break;
                case "TR-TR":
                    lang = UserLanguage.Turkish;
                    break;
                case "SV-SE":
                    lang = UserLanguage.Swedish;
                    break;
                case "NL-NL":
                    lang = UserLanguage.Dutch;
                    break;
                case "EL-GR":
                    lang = UserLanguage.Greek;
                    break;
                default:
                    lang = UserLanguage.English;
                    break;
            }
            return ILResources.ILResources.GetEnumString(lang);
        }
        /// <summary>
        /// Thin wrapper over ILResources.GetEnumString, the same lookup GetAvailableLanguages uses
        /// for each stored name.
        /// </summary>
        public static string GetLocalizedUserLanguage(UserLanguage lang)
        {
            return ILResources.ILResources.GetEnumString(lang);
        }
        /// <summary>
        /// Reverse lookup from a display name to its enum value, defaulting to English when no
        /// entry matches.
        /// </summary>
        public static UserLanguage GetLanguageFromString(string language)
        {
            UserLanguage lang = UserLanguage.English;
            // Fills the shared dictionary on first use so the lookup works before
            // GetAvailableLanguages has been called.
            if (m_langs.Count == 0)
            {
                LanguagePreferences.GetAvailableLanguages();
            }

            // ContainsValue uses the default case-sensitive string equality, so the input must
            // equal a stored name exactly before the case-insensitive loop runs. A name that
            // differs only in case returns English.
            if (m_langs.ContainsValue(language))
            {
                Dictionary<UserLanguage, string>.Enumerator e = m_langs.GetEnumerator();
                while (e.MoveNext())
                {
                    // Returns the first entry, in enumeration order, whose name matches when case
                    // is ignored.
                    if (String.Compare(language, e.Current.Value, true) == 0)
                        return e.Current.Key;
                }
            }
            return lang;
        }
    }
}

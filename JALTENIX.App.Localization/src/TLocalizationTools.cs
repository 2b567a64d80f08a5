/*
 * Holds one shared table of the languages the application supports and answers lookups between a
 * language's code, its native display name and its English name. Each entry in
 * SupportedLanguageInfo carries all three strings, and every lookup method walks that table by
 * index and compares one field for an exact, case-sensitive match. When nothing matches, each
 * lookup returns a fixed English default rather than null. The two list properties and their Get
 * methods build new string lists from the same table in the same order, so a position found by
 * IndexOf selects the matching item in those lists. GetWindowsCultureCodes is separate: it returns
 * a much larger catalogue that none of the lookups read.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;


namespace JALTENIX.App.Localization
{
	/// <summary>
	/// Static helper class: no method reads or writes any instance state, so everything goes
	/// through the static SupportedLanguageInfo table.
	/// </summary>
	public class TLocalizationTools
	{
		/// <summary>
		/// Gets the supported languages with their codes, formatted as "Language (code)".
		/// </summary>
		public static ObservableCollection<string> SupportedLanguagesAndCodes
		{
			// Each read calls the builder again and returns a new collection, so a binding or
			// caller holding the result sees no later changes to SupportedLanguageInfo until it
			// reads the property again.
			get { return GetSupportedLanguagesAndCodes(); }
		}


		/// <summary>
		/// Gets the supported language codes.
		/// </summary>
		public static ObservableCollection<string> SupportedLanguageCodes
		{
			// Like the property above, every access allocates a fresh list of codes; changes made
			// to the returned list do not touch the shared table.
			get { return GetSupportedLanguageCodes(); }
		}


		/// <summary>
		/// Public, mutable and shared by every lookup below, so adding, removing or reordering
		/// entries here changes what all of them return and shifts the indexes IndexOf reports. The
		/// Resources values are evaluated once, when the class is first initialized, so the stored
		/// native names keep the text of the culture active at that moment. Codes must stay unique
		/// for IndexOf and the code lookups to give one answer.
		/// </summary>
		public static ObservableCollection<TLanguageInfo> SupportedLanguageInfo = new ObservableCollection<TLanguageInfo>
		{
			new TLanguageInfo {LanguageNative = Resources.rsLangEnglish, LanguageEnglish = "English", LanguageCode = "en-US"},
			new TLanguageInfo {LanguageNative = Resources.rsLangFrench, LanguageEnglish = "French", LanguageCode = "fr-CA"},
			new TLanguageInfo {LanguageNative = Resources.rsLangKorean, LanguageEnglish = "Korean", LanguageCode = "ko-KR"},
			new TLanguageInfo {LanguageNative = Resources.rsLangItalian, LanguageEnglish = "Italian", LanguageCode = "it-IT"},
			new TLanguageInfo {LanguageNative = Resources.rsLangSpanish, LanguageEnglish = "Spanish", LanguageCode = "es-ES"},
			new TLanguageInfo {LanguageNative = Resources.rsLangPortuguese, LanguageEnglish = "Portuguese", LanguageCode = "pt-BR"},
			new TLanguageInfo {LanguageNative = Resources.rsLangPolish, LanguageEnglish = "Polish", LanguageCode = "pl-PL"}
		};


		/// <summary>
		/// Gets the information of the supported languages
		/// </summary>
		/// <returns>the supported language information</returns>
		public static ObservableCollection<TLanguageInfo> GetSupportedLanguageInfo()
		{
			// Returns the shared instance itself, not a copy, so edits made through the result are
			// seen by every other method in this class.
			return SupportedLanguageInfo;
		}


		/// <summary>
		/// Gets the supported languages and codes as the native language followed by
		/// the code in parentheses
		/// </summary>
		/// <returns>the formatted languages and codes</returns>
		public static ObservableCollection<string> GetSupportedLanguagesAndCodes()
		{
			// A new collection is built on each call; only the strings are derived from the shared
			// entries.
			var langs = new ObservableCollection<string>();
			foreach (var info in SupportedLanguageInfo)
			{
				// Produces for example "<native French name> (fr-CA)"; GetCodeFromLanguageAndCode
				// reverses this by taking the text between the first pair of parentheses.
				langs.Add(string.Format("{0} ({1})", info.LanguageNative, info.LanguageCode));
			}
			return langs;
		}


		/// <summary>
		/// Returns the codes in table order, for example en-US first and pl-PL last, so positions
		/// line up with GetSupportedLanguagesAndCodes and IndexOf.
		/// </summary>
		public static ObservableCollection<string> GetSupportedLanguageCodes()
		{
			var langs = new ObservableCollection<string>();
			foreach (var info in SupportedLanguageInfo)
			{
				langs.Add(info.LanguageCode);
			}
			return langs;
		}


		/// <summary>
		/// Gets the index of the language code in the list of supported languages
		/// </summary>
		/// <param name="aLangCode">the language code you are looking for</param>
		/// <returns>index of the language code</returns>
		public static int IndexOf(string aLangCode)
		{
			// -1 is the not-found result, also returned for blank input.
			var found = -1;
			// A null argument throws at Trim. Whitespace-only input returns -1 straight away, but
			// non-blank input is compared untrimmed, so " fr-CA" also gives -1.
			if (aLangCode.Trim() != string.Empty)
			{
				var count = SupportedLanguageInfo.Count;
				for (var i = 0; i < count; i++)
				{
					// Exact, case-sensitive match: "fr-CA" gives 1, while "fr-ca" or "fr-FR" give
					// -1. The loop does not stop on a match, so if codes were ever duplicated the
					// last index would be returned.
					if (aLangCode == SupportedLanguageInfo[i].LanguageCode)
					{
						found = i;
					}
				}
			}
			// The index is only meaningful for SupportedLanguageInfo and the lists built from it
			// in the same order.
			return found;
		}


		/// <summary>
		/// Gets the native language from the code (en-US)
		/// </summary>
		/// <param name="aLangCode">The language code (en-US, fr-CA, es-ES, etc)</param>
		/// <returns>  native language (english, francais, espanol, etc)</returns>
		public static string GetLanguageNativeFromCode(string aLangCode)
		{
			// Default for blank or unknown codes is the English native name from the resources, so
			// callers always get a displayable string.
			var langNative = Resources.rsLangEnglish;
			// Null input throws here; whitespace-only input skips the search and returns the
			// English default.
			if (aLangCode.Trim() != string.Empty)
			{
				var count = SupportedLanguageInfo.Count;
				for (var i = 0; i < count; i++)
				{
					// Only full codes match, so "fr" or "fr-FR" fall back to English; "ko-KR"
					// returns the Korean native resource string.
					if (aLangCode == SupportedLanguageInfo[i].LanguageCode)
					{
						langNative = SupportedLanguageInfo[i].LanguageNative;
					}
				}
			}
			return langNative;
		}


		/// <summary>
		/// Gets the language code from the native language
		/// </summary>
		/// <param name="aLanguageNative">the native language</param>
		/// <returns>the language code</returns>
		public static string GetCodeFromLanguageNative(string aLanguageNative)
		{
			// Unmatched or blank names map to "en-US", the first supported code.
			var langCode = "en-US";
			if (aLanguageNative.Trim() != string.Empty)
			{
				var count = SupportedLanguageInfo.Count;
				for (var i = 0; i < count; i++)
				{
					// Matches against the native names as they were stored when the table was
					// built, so text produced under one UI culture may not match after a culture
					// switch that rebuilt the strings elsewhere.
					if (aLanguageNative == SupportedLanguageInfo[i].LanguageNative)
					{
						langCode = SupportedLanguageInfo[i].LanguageCode;
					}
				}
			}
			return langCode;
		}

		/// <summary>
		/// Maps a native display name to its English name, with "English" as the fallback for names
		/// that are not found.
		/// </summary>
		public static string GetLanguageEnglishFromNative(string aLanguageNative)
		{
			// Literal fallback, independent of the resource-based native names.
			var langEnglish = "English";
			if (aLanguageNative.Trim() != null)
			{
				var count = SupportedLanguageInfo.Count;
				for (var i = 0; i < count; i++)
				{
					// Exact comparison with the stored native text; the last matching entry wins
					// because the loop keeps scanning.
					if (aLanguageNative == SupportedLanguageInfo[i].LanguageNative)
					{
						langEnglish = SupportedLanguageInfo[i].LanguageEnglish;
					}
				}
			}
			return langEnglish;
		}

		/// <summary>
		/// Reverse of the previous lookup: English name in, native display name out, with the
		/// English native resource as the fallback.
		/// </summary>
		public static string GetLanguageNativeFromLanguageEnglish(string aLangEnglish)
		{
			// Same fallback as GetLanguageNativeFromCode, so both give identical results for
			// unknown input.
			var langNative = Resources.rsLangEnglish;
			if (aLangEnglish.Trim() != string.Empty)
			{
				var count = SupportedLanguageInfo.Count;
				for (var i = 0; i < count; i++)
				{
					// English names are fixed literals, so this match does not depend on the UI
					// culture: "Spanish" gives the Spanish native resource string, "spanish" gives
					// the English default.
					if (aLangEnglish == SupportedLanguageInfo[i].LanguageEnglish)
					{
						langNative = SupportedLanguageInfo[i].LanguageNative;
					}
				}
			}
			return langNative;
		}

		/// <summary>
		/// Maps a code to its English name; "pt-BR" gives "Portuguese", anything unmatched gives
		/// "English".
		/// </summary>
		public static string GetLanguageEnglishFromCode(string aLangCode)
		{
			var langEnglish = "English";
			// No blank or Trim check here, so a null code does not throw: the == comparisons are
			// simply false and the default is returned.
			var count = SupportedLanguageInfo.Count;
			for (var i = 0; i < count; i++)
			{
				// The comparison is case-sensitive and needs the full code, as in the other
				// lookups.
				if (aLangCode == SupportedLanguageInfo[i].LanguageCode)
				{
					langEnglish = SupportedLanguageInfo[i].LanguageEnglish;
				}
			}
			return langEnglish;
		}


		/// <summary>
		/// Maps an English name such as "Polish" to its code "pl-PL"; blank or unknown names give
		/// "en-US".
		/// </summary>
		public static string GetCodeFromLanguageEnglish(string aLanguageEnglish)
		{
			// Same "en-US" default as GetCodeFromLanguageNative, so a failed lookup selects the
			// first supported language.
			var langCode = "en-US";
			if (aLanguageEnglish.Trim() != string.Empty)
			{
				var count = SupportedLanguageInfo.Count;
				for (var i = 0; i < count; i++)
				{
					// English names are unique in the table, so at most one entry matches and the
					// loop's lack of a break does not change the result.
					if (aLanguageEnglish == SupportedLanguageInfo[i].LanguageEnglish)
					{
						langCode = SupportedLanguageInfo[i].LanguageCode;
					}
				}
			}
			return langCode;
		}

		/// <summary>
		/// Gets the code from the native language + code (English (en-US)
		/// </summary>
		/// <param name="aLanguageAndCode">The language and code (Français (fr-CA)</param>
		/// <returns>CODE</returns>
		public static string GetCodeFromLanguageAndCode(string aLanguageAndCode)
		{
			// Null input throws at Trim; blank input skips the parsing and returns the default
			// below.
			if (aLanguageAndCode.Trim() != string.Empty)
			{
				// Uses the first "(" in the string, so the language part must not itself contain
				// parentheses or that inner text is returned instead of the code.
				var codeStart = aLanguageAndCode.IndexOf("(") + 1;
				var codeStop = aLanguageAndCode.IndexOf(")");
				// For "English (en-US)": "(" is at index 8, so codeStart is 9, ")" is at 14, len
				// is 5 and the result is "en-US".
				var len = codeStop - codeStart;
				// If the input has no parentheses, codeStart is 0 and codeStop is -1, so len is -1
				// and Substring throws ArgumentOutOfRangeException; input should therefore come
				// from GetSupportedLanguagesAndCodes or GetLanguageAndCodeFromCode.
				return aLanguageAndCode.Substring(codeStart, len);
			}
			// The blank-input default is the two-letter "en", not the "en-US" returned by the
			// other code lookups, so callers comparing against supported codes will not find it
			// there.
			return "en"; //English
		}

		/// <summary>
		/// Gets the Language + Code from the code
		/// </summary>
		/// <param name="aLangCode">The language code (en-US, fr-CA, it-IT)</param>
		/// <returns>  native language followed by the code in parentheses</returns>
		public static string GetLanguageAndCodeFromCode(string aLangCode)
		{
			// Literal "English" default, not the resource string, so unmatched codes always show
			// in English regardless of the UI culture.
			var langNative = "English";
			if (aLangCode.Trim() != string.Empty)
			{
				// Matches by language prefix rather than full code, so regional variants of a
				// supported language still get its native name.
				for (var i = 0; i < SupportedLanguageInfo.Count; i++)
				{
					// Compares the first two characters only: "fr-FR" matches the fr-CA entry and
					// gets the French native name. A non-blank code shorter than two characters
					// makes Substring throw ArgumentOutOfRangeException.
					if (SupportedLanguageInfo[i].LanguageCode.Substring(0, 2) == aLangCode.Substring(0, 2))
					{
						langNative = SupportedLanguageInfo[i].LanguageNative;
						if (SupportedLanguageInfo[i].LanguageCode == aLangCode)
						{
							langNative = SupportedLanguageInfo[i].LanguageNative;
						}
					}
				}
				// The code in parentheses is always the caller's input, not the table's: "fr-FR"
				// yields "<native French name> (fr-FR)" and an unsupported "de-DE" yields "English
				// (de-DE)".
				return string.Format("{0} ({1})", langNative, aLangCode);
			}
			// Blank input gives "English (US)"; passing that to GetCodeFromLanguageAndCode returns
			// "US", not a supported code.
			return string.Format("{0} ({1})", langNative, "US");
		}

		/// <summary>
		/// Returns a broad catalogue of culture codes with display names. None of the lookups above
		/// read it, and it does not change SupportedLanguageInfo.
		/// </summary>
		public static ObservableCollection<TLanguageInfo> GetWindowsCultureCodes()
		{

			// A new collection is built on each call, so callers may modify it freely, but each
			// call pays for the whole list. Entries are in alphabetical code order, each base
			// language before its regional variants. Only the German, English, Spanish, French and
			// Portuguese rows take their native names from the resources, adding a " - Region"
			// suffix. All other rows repeat the English text as the native name.
			return new ObservableCollection<TLanguageInfo>
			{
				new TLanguageInfo {LanguageCode = "af", LanguageNative = "Afrikaans", LanguageEnglish = "Afrikaans"},
				new TLanguageInfo {LanguageCode = "af-ZA", LanguageNative = "Afrikaans - South Africa", LanguageEnglish = "Afrikaans - South Africa"},
				new TLanguageInfo {LanguageCode = "ar", LanguageNative = "Arabic", LanguageEnglish = "Arabic"},
				new TLanguageInfo {LanguageCode = "ar-AE", LanguageNative = "Arabic - United Arab Emirates", LanguageEnglish = "Arabic - United Arab Emirates"},
				new TLanguageInfo {LanguageCode = "ar-BH", LanguageNative = "Arabic - Bahrain", LanguageEnglish = "Arabic - Bahrain"},
				new TLanguageInfo {LanguageCode = "ar-DZ", LanguageNative = "Arabic - Algeria", LanguageEnglish = "Arabic - Algeria"},
				new TLanguageInfo {LanguageCode = "ar-EG", LanguageNative = "Arabic - Egypt", LanguageEnglish = "Arabic - Egypt"},
				new TLanguageInfo {LanguageCode = "ar-IQ", LanguageNative = "Arabic - Iraq", LanguageEnglish = "Arabic - Iraq"},
				new TLanguageInfo {LanguageCode = "ar-JO", LanguageNative = "Arabic - Jordan", LanguageEnglish = "Arabic - Jordan"},
				new TLanguageInfo {LanguageCode = "ar-KW", LanguageNative = "Arabic - Kuwait", LanguageEnglish = "Arabic - Kuwait"},
				new TLanguageInfo {LanguageCode = "ar-LB", LanguageNative = "Arabic - Lebanon", LanguageEnglish = "Arabic - Lebanon"},
				new TLanguageInfo {LanguageCode = "ar-LY", LanguageNative = "Arabic - Libya", LanguageEnglish = "Arabic - Libya"},
				new TLanguageInfo {LanguageCode = "ar-MA", LanguageNative = "Arabic - Morocco", LanguageEnglish = "Arabic - Morocco"},
				new TLanguageInfo {LanguageCode = "ar-OM", LanguageNative = "Arabic - Oman", LanguageEnglish = "Arabic - Oman"},
				new TLanguageInfo {LanguageCode = "ar-QA", LanguageNative = "Arabic - Qatar", LanguageEnglish = "Arabic - Qatar"},
				new TLanguageInfo {LanguageCode = "ar-SA", LanguageNative = "Arabic - Saudi Arabia", LanguageEnglish = "Arabic - Saudi Arabia"},
				new TLanguageInfo {LanguageCode = "ar-SY", LanguageNative = "Arabic - Syria", LanguageEnglish = "Arabic - Syria"},
				new TLanguageInfo {LanguageCode = "ar-TN", LanguageNative = "Arabic - Tunisia", LanguageEnglish = "Arabic - Tunisia"},
				new TLanguageInfo {LanguageCode = "ar-YE", LanguageNative = "Arabic - Yemen", LanguageEnglish = "Arabic - Yemen"},
				new TLanguageInfo {LanguageCode = "az", LanguageNative = "Azeri", LanguageEnglish = "Azeri"},
				new TLanguageInfo {LanguageCode = "az-AZ-Cyrl", LanguageNative = "Azeri (Cyrillic) - Azerbaijan", LanguageEnglish = "Azeri (Cyrillic) - Azerbaijan"},
				new TLanguageInfo {LanguageCode = "az-AZ-Latn", LanguageNative = "Azeri (Latin) - Azerbaijan", LanguageEnglish = "Azeri (Latin) - Azerbaijan"},
				new TLanguageInfo {LanguageCode = "be", LanguageNative = "Belarusian", LanguageEnglish = "Belarusian"},
				new TLanguageInfo {LanguageCode = "be-BY", LanguageNative = "Belarusian - Belarus", LanguageEnglish = "Belarusian - Belarus"},
				new TLanguageInfo {LanguageCode = "bg", LanguageNative = "Bulgarian", LanguageEnglish = "Bulgarian"},
				new TLanguageInfo {LanguageCode = "bg-BG", LanguageNative = "Bulgarian - Bulgaria", LanguageEnglish = "Bulgarian - Bulgaria"},
				new TLanguageInfo {LanguageCode = "ca", LanguageNative = "Catalan", LanguageEnglish = "Catalan"},
				new TLanguageInfo {LanguageCode = "ca-ES", LanguageNative = "Catalan - Catalan", LanguageEnglish = "Catalan - Catalan"},
				new TLanguageInfo {LanguageCode = "cs", LanguageNative = "Czech", LanguageEnglish = "Czech"},
				new TLanguageInfo {LanguageCode = "cs-CZ", LanguageNative = "Czech - Czech Republic", LanguageEnglish = "Czech - Czech Republic"},
				new TLanguageInfo {LanguageCode = "da", LanguageNative = "Danish", LanguageEnglish = "Danish"},
				new TLanguageInfo {LanguageCode = "da-DK", LanguageNative = "Danish - Denmark", LanguageEnglish = "Danish - Denmark"},
				new TLanguageInfo {LanguageCode = "de", LanguageNative = Resources.rsLangGerman, LanguageEnglish = "German"},
				new TLanguageInfo {LanguageCode = "de-AT", LanguageNative = Resources.rsLangGerman + " - Austria", LanguageEnglish = "German - Austria"},
				new TLanguageInfo {LanguageCode = "de-CH", LanguageNative = Resources.rsLangGerman + " - Switzerland", LanguageEnglish = "German - Switzerland"},
				new TLanguageInfo {LanguageCode = "de-DE", LanguageNative = Resources.rsLangGerman + " - Germany", LanguageEnglish = "German - Germany"},
				new TLanguageInfo {LanguageCode = "de-LI", LanguageNative = Resources.rsLangGerman + " - Liechtenstein", LanguageEnglish = "German - Liechtenstein"},
				new TLanguageInfo {LanguageCode = "de-LU", LanguageNative = Resources.rsLangGerman + " - Luxembourg", LanguageEnglish = "German - Luxembourg"},
				new TLanguageInfo {LanguageCode = "div", LanguageNative = "Dhivehi", LanguageEnglish = "Dhivehi"},
				new TLanguageInfo {LanguageCode = "div-MV", LanguageNative = "Dhivehi - Maldives", LanguageEnglish = "Dhivehi - Maldives"},
				new TLanguageInfo {LanguageCode = "el", LanguageNative = "Greek", LanguageEnglish = "Greek"},
				new TLanguageInfo {LanguageCode = "el-GR", LanguageNative = "Greek - Greece", LanguageEnglish = "Greek - Greece"},
				new TLanguageInfo {LanguageCode = "en", LanguageNative = Resources.rsLangEnglish, LanguageEnglish = "English"},
				new TLanguageInfo {LanguageCode = "en-AU", LanguageNative = Resources.rsLangEnglish + " - Australia", LanguageEnglish = "English - Australia"},
				new TLanguageInfo {LanguageCode = "en-BZ", LanguageNative = Resources.rsLangEnglish + " - Belize", LanguageEnglish = "English - Belize"},
				new TLanguageInfo {LanguageCode = "en-CA", LanguageNative = Resources.rsLangEnglish + " - Canada", LanguageEnglish = "English - Canada"},
				new TLanguageInfo {LanguageCode = "en-CB", LanguageNative = Resources.rsLangEnglish + " - Caribbean", LanguageEnglish = "English - Caribbean"},
				new TLanguageInfo {LanguageCode = "en-GB", LanguageNative = Resources.rsLangEnglish + " - United Kingdom", LanguageEnglish = "English - United Kingdom"},
				new TLanguageInfo {LanguageCode = "en-IE", LanguageNative = Resources.rsLangEnglish + " - Ireland", LanguageEnglish = "English - Ireland"},
				new TLanguageInfo {LanguageCode = "en-JM", LanguageNative = Resources.rsLangEnglish + " - Jamaica", LanguageEnglish = "English - Jamaica"},
				new TLanguageInfo {LanguageCode = "en-NZ", LanguageNative = Resources.rsLangEnglish + " - New Zealand", LanguageEnglish = "English - New Zealand"},
				new TLanguageInfo {LanguageCode = "en-PH", LanguageNative = Resources.rsLangEnglish + " - Philippines", LanguageEnglish = "English - Philippines"},
				new TLanguageInfo {LanguageCode = "en-TT", LanguageNative = Resources.rsLangEnglish + " - Trinidad and Tobago", LanguageEnglish = "English - Trinidad and Tobago"},
				new TLanguageInfo {LanguageCode = "en-US", LanguageNative = Resources.rsLangEnglish + " - United States", LanguageEnglish = "English - United States"},
				new TLanguageInfo {LanguageCode = "en-ZA", LanguageNative = Resources.rsLangEnglish + " - South Africa", LanguageEnglish = "English - South Africa"},
				new TLanguageInfo {LanguageCode = "en-ZW", LanguageNative = Resources.rsLangEnglish + " - Zimbabwe", LanguageEnglish = "English - Zimbabwe"},
				new TLanguageInfo {LanguageCode = "es", LanguageNative = Resources.rsLangSpanish, LanguageEnglish = "Spanish"},
				new TLanguageInfo {LanguageCode = "es-AR", LanguageNative = Resources.rsLangSpanish + " - Argentina", LanguageEnglish = "Spanish - Argentina"},
				new TLanguageInfo {LanguageCode = "es-BO", LanguageNative = Resources.rsLangSpanish + " - Bolivia", LanguageEnglish = "Spanish - Bolivia"},
				new TLanguageInfo {LanguageCode = "es-CL", LanguageNative = Resources.rsLangSpanish + " - Chile", LanguageEnglish = "Spanish - Chile"},
				new TLanguageInfo {LanguageCode = "es-CO", LanguageNative = Resources.rsLangSpanish + " - Colombia", LanguageEnglish = "Spanish - Colombia"},
				new TLanguageInfo {LanguageCode = "es-CR", LanguageNative = Resources.rsLangSpanish + " - Costa Rica", LanguageEnglish = "Spanish - Costa Rica"},
				new TLanguageInfo {LanguageCode = "es-DO", LanguageNative = Resources.rsLangSpanish + " - Dominican Republic", LanguageEnglish = "Spanish - Dominican Republic"},
				new TLanguageInfo {LanguageCode = "es-EC", LanguageNative = Resources.rsLangSpanish + " - Ecuador", LanguageEnglish = "Spanish - Ecuador"},
				new TLanguageInfo {LanguageCode = "es-ES", LanguageNative = Resources.rsLangSpanish + " - Spain", LanguageEnglish = "Spanish - Spain"},
				new TLanguageInfo {LanguageCode = "es-GT", LanguageNative = Resources.rsLangSpanish + " - Guatemala", LanguageEnglish = "Spanish - Guatemala"},
				new TLanguageInfo {LanguageCode = "es-HN", LanguageNative = Resources.rsLangSpanish + " - Honduras", LanguageEnglish = "Spanish - Honduras"},
				new TLanguageInfo {LanguageCode = "es-MX", LanguageNative = Resources.rsLangSpanish + " - Mexico", LanguageEnglish = "Spanish - Mexico"},
				new TLanguageInfo {LanguageCode = "es-NI", LanguageNative = Resources.rsLangSpanish + " - Nicaragua", LanguageEnglish = "Spanish - Nicaragua"},
				new TLanguageInfo {LanguageCode = "es-PA", LanguageNative = Resources.rsLangSpanish + " - Panama", LanguageEnglish = "Spanish - Panama"},
				new TLanguageInfo {LanguageCode = "es-PE", LanguageNative = Resources.rsLangSpanish + " - Peru", LanguageEnglish = "Spanish - Peru"},
				new TLanguageInfo {LanguageCode = "es-PR", LanguageNative = Resources.rsLangSpanish + " - Puerto Rico", LanguageEnglish = "Spanish - Puerto Rico"},
				new TLanguageInfo {LanguageCode = "es-PY", LanguageNative = Resources.rsLangSpanish + " - Paraguay", LanguageEnglish = "Spanish - Paraguay"},
				new TLanguageInfo {LanguageCode = "es-SV", LanguageNative = Resources.rsLangSpanish + " - El Salvador", LanguageEnglish = "Spanish - El Salvador"},
				new TLanguageInfo {LanguageCode = "es-UY", LanguageNative = Resources.rsLangSpanish + " - Uruguay", LanguageEnglish = "Spanish - Uruguay"},
				new TLanguageInfo {LanguageCode = "es-VE", LanguageNative = Resources.rsLangSpanish + " - Venezuela", LanguageEnglish = "Spanish - Venezuela"},
				new TLanguageInfo {LanguageCode = "et", LanguageNative = "Estonian", LanguageEnglish = "Estonian"},
				new TLanguageInfo {LanguageCode = "et-EE", LanguageNative = "Estonian - Estonia", LanguageEnglish = "Estonian - Estonia"},
				new TLanguageInfo {LanguageCode = "eu", LanguageNative = "Basque", LanguageEnglish = "Basque"},
				new TLanguageInfo {LanguageCode = "eu-ES", LanguageNative = "Basque - Basque", LanguageEnglish = "Basque - Basque"},
				new TLanguageInfo {LanguageCode = "fa", LanguageNative = "Farsi", LanguageEnglish = "Farsi"},
				new TLanguageInfo {LanguageCode = "fa-IR", LanguageNative = "Farsi - Iran", LanguageEnglish = "Farsi - Iran"},
				new TLanguageInfo {LanguageCode = "fi", LanguageNative = "Finnish", LanguageEnglish = "Finnish"},
				new TLanguageInfo {LanguageCode = "fi-FI", LanguageNative = "Finnish - Finland", LanguageEnglish = "Finnish - Finland"},
				new TLanguageInfo {LanguageCode = "fo", LanguageNative = "Faroese", LanguageEnglish = "Faroese"},
				new TLanguageInfo {LanguageCode = "fo-FO", LanguageNative = "Faroese - Faroe Islands", LanguageEnglish = "Faroese - Faroe Islands"},
				new TLanguageInfo {LanguageCode = "fr", LanguageNative = Resources.rsLangFrench, LanguageEnglish = "French"},
				new TLanguageInfo {LanguageCode = "fr-BE", LanguageNative = Resources.rsLangFrench + " - Belgium", LanguageEnglish = "French - Belgium"},
				new TLanguageInfo {LanguageCode = "fr-CA", LanguageNative = Resources.rsLangFrench + " - Canada", LanguageEnglish = "French - Canada"},
				new TLanguageInfo {LanguageCode = "fr-CH", LanguageNative = Resources.rsLangFrench + " - Switzerland", LanguageEnglish = "French - Switzerland"},
				new TLanguageInfo {LanguageCode = "fr-FR", LanguageNative = Resources.rsLangFrench + " - France", LanguageEnglish = "French - France"},
				new TLanguageInfo {LanguageCode = "fr-LU", LanguageNative = Resources.rsLangFrench + " - Luxembourg", LanguageEnglish = "French - Luxembourg"},
				new TLanguageInfo {LanguageCode = "fr-MC", LanguageNative = Resources.rsLangFrench + " - Monaco", LanguageEnglish = "French - Monaco"},
				new TLanguageInfo {LanguageCode = "gl", LanguageNative = "Galician", LanguageEnglish = "Galician"},
				new TLanguageInfo {LanguageCode = "gl-ES", LanguageNative = "Galician - Galician", LanguageEnglish = "Galician - Galician"},
				new TLanguageInfo {LanguageCode = "gu", LanguageNative = "Gujarati", LanguageEnglish = "Gujarati"},
				new TLanguageInfo {LanguageCode = "gu-IN", LanguageNative = "Gujarati - India", LanguageEnglish = "Gujarati - India"},
				new TLanguageInfo {LanguageCode = "he", LanguageNative = "Hebrew", LanguageEnglish = "Hebrew"},
				new TLanguageInfo {LanguageCode = "he-IL", LanguageNative = "Hebrew - Israel", LanguageEnglish = "Hebrew - Israel"},
				new TLanguageInfo {LanguageCode = "hi", LanguageNative = "Hindi", LanguageEnglish = "Hindi"},
				new TLanguageInfo {LanguageCode = "hi-IN", LanguageNative = "Hindi - India", LanguageEnglish = "Hindi - India"},
				new TLanguageInfo {LanguageCode = "hr", LanguageNative = "Croatian", LanguageEnglish = "Croatian"},
				new TLanguageInfo {LanguageCode = "hr-HR", LanguageNative = "Croatian - Croatia", LanguageEnglish = "Croatian - Croatia"},
				new TLanguageInfo {LanguageCode = "hu", LanguageNative = "Hungarian", LanguageEnglish = "Hungarian"},
				new TLanguageInfo {LanguageCode = "hu-HU", LanguageNative = "Hungarian - Hungary", LanguageEnglish = "Hungarian - Hungary"},
				new TLanguageInfo {LanguageCode = "hy", LanguageNative = "Armenian", LanguageEnglish = "Armenian"},
				new TLanguageInfo {LanguageCode = "hy-AM", LanguageNative = "Armenian - Armenia", LanguageEnglish = "Armenian - Armenia"},
				new TLanguageInfo {LanguageCode = "id", LanguageNative = "Indonesian", LanguageEnglish = "Indonesian"},
				new TLanguageInfo {LanguageCode = "id-ID", LanguageNative = "Indonesian - Indonesia", LanguageEnglish = "Indonesian - Indonesia"},
				new TLanguageInfo {LanguageCode = "is", LanguageNative = "Icelandic", LanguageEnglish = "Icelandic"},
				new TLanguageInfo {LanguageCode = "is-IS", LanguageNative = "Icelandic - Iceland", LanguageEnglish = "Icelandic - Iceland"},
				new TLanguageInfo {LanguageCode = "it", LanguageNative = "Italian", LanguageEnglish = "Italian"},
				new TLanguageInfo {LanguageCode = "it-CH", LanguageNative = "Italian - Switzerland", LanguageEnglish = "Italian - Switzerland"},
				new TLanguageInfo {LanguageCode = "it-IT", LanguageNative = "Italian - Italy", LanguageEnglish = "Italian - Italy"},
				new TLanguageInfo {LanguageCode = "ja", LanguageNative = "Japanese", LanguageEnglish = "Japanese"},
				new TLanguageInfo {LanguageCode = "ja-JP", LanguageNative = "Japanese - Japan", LanguageEnglish = "Japanese - Japan"},
				new TLanguageInfo {LanguageCode = "ka", LanguageNative = "Georgian", LanguageEnglish = "Georgian"},
				new TLanguageInfo {LanguageCode = "ka-GE", LanguageNative = "Georgian - Georgia", LanguageEnglish = "Georgian - Georgia"},
				new TLanguageInfo {LanguageCode = "kk", LanguageNative = "Kazakh", LanguageEnglish = "Kazakh"},
				new TLanguageInfo {LanguageCode = "kk-KZ", LanguageNative = "Kazakh - Kazakhstan", LanguageEnglish = "Kazakh - Kazakhstan"},
				new TLanguageInfo {LanguageCode = "kn", LanguageNative = "Kannada", LanguageEnglish = "Kannada"},
				new TLanguageInfo {LanguageCode = "kn-IN", LanguageNative = "Kannada - India", LanguageEnglish = "Kannada - India"},
				new TLanguageInfo {LanguageCode = "ko", LanguageNative = "Korean", LanguageEnglish = "Korean"},
				new TLanguageInfo {LanguageCode = "ko-KR", LanguageNative = "Korean - Korea", LanguageEnglish = "Korean - Korea"},
				new TLanguageInfo {LanguageCode = "kok", LanguageNative = "Konkani", LanguageEnglish = "Konkani"},
				new TLanguageInfo {LanguageCode = "kok-IN", LanguageNative = "Konkani - India", LanguageEnglish = "Konkani - India"},
				new TLanguageInfo {LanguageCode = "ky", LanguageNative = "Kyrgyz", LanguageEnglish = "Kyrgyz"},
				new TLanguageInfo {LanguageCode = "ky-KG", LanguageNative = "Kyrgyz - Kyrgyzstan", LanguageEnglish = "Kyrgyz - Kyrgyzstan"},
				new TLanguageInfo {LanguageCode = "lt", LanguageNative = "Lithuanian", LanguageEnglish = "Lithuanian"},
				new TLanguageInfo {LanguageCode = "lt-LT", LanguageNative = "Lithuanian - Lithuania", LanguageEnglish = "Lithuanian - Lithuania"},
				new TLanguageInfo {LanguageCode = "lv", LanguageNative = "Latvian", LanguageEnglish = "Latvian"},
				new TLanguageInfo {LanguageCode = "lv-LV", LanguageNative = "Latvian - Latvia", LanguageEnglish = "Latvian - Latvia"},
				new TLanguageInfo {LanguageCode = "mk", LanguageNative = "Macedonian", LanguageEnglish = "Macedonian"},
				new TLanguageInfo {LanguageCode = "mk-MK", LanguageNative = "Macedonian - Former Yugoslav Republic of Macedonia", LanguageEnglish = "Macedonian - Former Yugoslav Republic of Macedonia"},
				new TLanguageInfo {LanguageCode = "mn", LanguageNative = "Mongolian", LanguageEnglish = "Mongolian"},
				new TLanguageInfo {LanguageCode = "mn-MN", LanguageNative = "Mongolian - Mongolia", LanguageEnglish = "Mongolian - Mongolia"},
				new TLanguageInfo {LanguageCode = "mr", LanguageNative = "Marathi", LanguageEnglish = "Marathi"},
				new TLanguageInfo {LanguageCode = "mr-IN", LanguageNative = "Marathi - India", LanguageEnglish = "Marathi - India"},
				new TLanguageInfo {LanguageCode = "ms", LanguageNative = "Malay", LanguageEnglish = "Malay"},
				new TLanguageInfo {LanguageCode = "ms-BN", LanguageNative = "Malay - Brunei", LanguageEnglish = "Malay - Brunei"},
				new TLanguageInfo {LanguageCode = "ms-MY", LanguageNative = "Malay - Malaysia", LanguageEnglish = "Malay - Malaysia"},
				new TLanguageInfo {LanguageCode = "nb-NO", LanguageNative = "Norwegian (Bokmål) - Norway", LanguageEnglish = "Norwegian (Bokmål) - Norway"},
				new TLanguageInfo {LanguageCode = "nl", LanguageNative = "Dutch", LanguageEnglish = "Dutch"},
				new TLanguageInfo {LanguageCode = "nl-BE", LanguageNative = "Dutch - Belgium", LanguageEnglish = "Dutch - Belgium"},
				new TLanguageInfo {LanguageCode = "nl-NL", LanguageNative = "Dutch - The Netherlands", LanguageEnglish = "Dutch - The Netherlands"},
				new TLanguageInfo {LanguageCode = "nn-NO", LanguageNative = "Norwegian (Nynorsk) - Norway", LanguageEnglish = "Norwegian (Nynorsk) - Norway"},
				new TLanguageInfo {LanguageCode = "no", LanguageNative = "Norwegian", LanguageEnglish = "Norwegian"},
				new TLanguageInfo {LanguageCode = "pa", LanguageNative = "Punjabi", LanguageEnglish = "Punjabi"},
				new TLanguageInfo {LanguageCode = "pa-IN", LanguageNative = "Punjabi - India", LanguageEnglish = "Punjabi - India"},
				new TLanguageInfo {LanguageCode = "pl", LanguageNative = "Polish", LanguageEnglish = "Polish"},
				new TLanguageInfo {LanguageCode = "pl-PL", LanguageNative = "Polish - Poland", LanguageEnglish = "Polish - Poland"},
				new TLanguageInfo {LanguageCode = "pt", LanguageNative = Resources.rsLangPortuguese, LanguageEnglish = "Portuguese"},
				new TLanguageInfo {LanguageCode = "pt-BR", LanguageNative = Resources.rsLangPortuguese + " - Brazil", LanguageEnglish = "Portuguese - Brazil"},
				new TLanguageInfo {LanguageCode = "pt-PT", LanguageNative = Resources.rsLangPortuguese + " - Portugal", LanguageEnglish = "Portuguese - Portugal"},
				new TLanguageInfo {LanguageCode = "ro", LanguageNative = "Romanian", LanguageEnglish = "Romanian"},
				new TLanguageInfo {LanguageCode = "ro-RO", LanguageNative = "Romanian - Romania", LanguageEnglish = "Romanian - Romania"},
				new TLanguageInfo {LanguageCode = "ru", LanguageNative = "Russian", LanguageEnglish = "Russian"},
				new TLanguageInfo {LanguageCode = "ru-RU", LanguageNative = "Russian - Russia", LanguageEnglish = "Russian - Russia"},
				new TLanguageInfo {LanguageCode = "sa", LanguageNative = "Sanskrit", LanguageEnglish = "Sanskrit"},
				new TLanguageInfo {LanguageCode = "sa-IN", LanguageNative = "Sanskrit - India", LanguageEnglish = "Sanskrit - India"},
				new TLanguageInfo {LanguageCode = "sk", LanguageNative = "Slovak", LanguageEnglish = "Slovak"},
				new TLanguageInfo {LanguageCode = "sk-SK", LanguageNative = "Slovak - Slovakia", LanguageEnglish = "Slovak - Slovakia"},
				new TLanguageInfo {LanguageCode = "sl", LanguageNative = "Slovenian", LanguageEnglish = "Slovenian"},
				new TLanguageInfo {LanguageCode = "sl-SI", LanguageNative = "Slovenian - Slovenia", LanguageEnglish = "Slovenian - Slovenia"},
				new TLanguageInfo {LanguageCode = "sq", LanguageNative = "Albanian", LanguageEnglish = "Albanian"},
				new TLanguageInfo {LanguageCode = "sq-AL", LanguageNative = "Albanian - Albania", LanguageEnglish = "Albanian - Albania"},
				new TLanguageInfo {LanguageCode = "sr-SP-Cyrl", LanguageNative = "Serbian (Cyrillic) - Serbia", LanguageEnglish = "Serbian (Cyrillic) - Serbia"},
				new TLanguageInfo {LanguageCode = "sr-SP-Latn", LanguageNative = "Serbian (Latin) - Serbia", LanguageEnglish = "Serbian (Latin) - Serbia"},
				new TLanguageInfo {LanguageCode = "sv", LanguageNative = "Swedish", LanguageEnglish = "Swedish"},
				new TLanguageInfo {LanguageCode = "sv-FI", LanguageNative = "Swedish - Finland", LanguageEnglish = "Swedish - Finland"},
				new TLanguageInfo {LanguageCode = "sv-SE", LanguageNative = "Swedish - Sweden", LanguageEnglish = "Swedish - Sweden"},
				new TLanguageInfo {LanguageCode = "sw", LanguageNative = "Swahili", LanguageEnglish = "Swahili"},
				new TLanguageInfo {LanguageCode = "sw-KE", LanguageNative = "Swahili - Kenya", LanguageEnglish = "Swahili - Kenya"},
				new TLanguageInfo {LanguageCode = "syr", LanguageNative = "Syriac", LanguageEnglish = "Syriac"},
				new TLanguageInfo {LanguageCode = "syr-SY", LanguageNative = "Syriac - Syria", LanguageEnglish = "Syriac - Syria"},
				new TLanguageInfo {LanguageCode = "ta", LanguageNative = "Tamil", LanguageEnglish = "Tamil"},
				new TLanguageInfo {LanguageCode = "ta-IN", LanguageNative = "Tamil - India", LanguageEnglish = "Tamil - India"},
				new TLanguageInfo {LanguageCode = "te", LanguageNative = "Telugu", LanguageEnglish = "Telugu"},
				new TLanguageInfo {LanguageCode = "te-IN", LanguageNative = "Telugu - India", LanguageEnglish = "Telugu - India"},
				new TLanguageInfo {LanguageCode = "th", LanguageNative = "Thai", LanguageEnglish = "Thai"},
				new TLanguageInfo {LanguageCode = "th-TH", LanguageNative = "Thai - Thailand", LanguageEnglish = "Thai - Thailand"},
				new TLanguageInfo {LanguageCode = "tr", LanguageNative = "Turkish", LanguageEnglish = "Turkish"},
				new TLanguageInfo {LanguageCode = "tr-TR", LanguageNative = "Turkish - Turkey", LanguageEnglish = "Turkish - Turkey"},
				new TLanguageInfo {LanguageCode = "tt", LanguageNative = "Tatar", LanguageEnglish = "Tatar"},
				new TLanguageInfo {LanguageCode = "tt-RU", LanguageNative = "Tatar - Russia", LanguageEnglish = "Tatar - Russia"},
				new TLanguageInfo {LanguageCode = "uk", LanguageNative = "Ukrainian", LanguageEnglish = "Ukrainian"},
				new TLanguageInfo {LanguageCode = "uk-UA", LanguageNative = "Ukrainian - Ukraine", LanguageEnglish = "Ukrainian - Ukraine"},
				new TLanguageInfo {LanguageCode = "ur", LanguageNative = "Urdu", LanguageEnglish = "Urdu"},
				new TLanguageInfo {LanguageCode = "ur-PK", LanguageNative = "Urdu - Pakistan", LanguageEnglish = "Urdu - Pakistan"},
				new TLanguageInfo {LanguageCode = "uz", LanguageNative = "Uzbek", LanguageEnglish = "Uzbek"},
				new TLanguageInfo {LanguageCode = "uz-UZ-Cyrl", LanguageNative = "Uzbek (Cyrillic) - Uzbekistan", LanguageEnglish = "Uzbek (Cyrillic) - Uzbekistan"},
				new TLanguageInfo {LanguageCode = "uz-UZ-Latn", LanguageNative = "Uzbek (Latin) - Uzbekistan", LanguageEnglish = "Uzbek (Latin) - Uzbekistan"},
				new TLanguageInfo {LanguageCode = "vi", LanguageNative = "Vietnamese", LanguageEnglish = "Vietnamese"},
				new TLanguageInfo {LanguageCode = "zh-CHS", LanguageNative = "Chinese (Simplified)", LanguageEnglish = "Chinese (Simplified)"},
				new TLanguageInfo {LanguageCode = "zh-CHT", LanguageNative = "Chinese (Traditional)", LanguageEnglish = "Chinese (Traditional)"},
				new TLanguageInfo {LanguageCode = "zh-CN", LanguageNative = "Chinese - China", LanguageEnglish = "Chinese - China"},
				new TLanguageInfo {LanguageCode = "zh-HK", LanguageNative = "Chinese - Hong Kong SAR", LanguageEnglish = "Chinese - Hong Kong SAR"},
				new TLanguageInfo {LanguageCode = "zh-MO", LanguageNative = "Chinese - Macao SAR", LanguageEnglish = "Chinese - Macao SAR"},
				new TLanguageInfo {LanguageCode = "zh-SG", LanguageNative = "Chinese - Singapore", LanguageEnglish = "Chinese - Singapore"},
				new TLanguageInfo {LanguageCode = "zh-TW", LanguageNative = "Chinese - Taiwan", LanguageEnglish = "Chinese - Taiwan"}
			};
		}



	}
}

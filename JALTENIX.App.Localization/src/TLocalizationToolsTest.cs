/*
 * NUnit tests for the static TLocalizationTools lookups that convert between a language code such
 * as "en-US", a native name, an English name, a combined "Name (code)" string and an index. Init
 * fetches the supported-language list before each test, but only the first test reads it. The
 * three list tests log their entries and assert a positive count. The parameterized tests return
 * their lookup result, and NUnit compares it with ExpectedResult. The cases come in inverse pairs,
 * so they check round trips for the same seven languages. Every case expects the native name to
 * equal the English name.
 */
using System;
using System.Collections.ObjectModel;
using NUnit.Framework;
using System.Linq;
	
namespace JALTENIX.App.Localization
{
	[TestFixture]
	[Category ("TLocalizationTools")]
	class TLocalizationToolsTest
	{
		/// <summary>
		/// Refilled by Init before every test; only CheckLangInfoListHasData uses it.
		/// </summary>
		private ObservableCollection<TLanguageInfo> supportedLangs;

		[SetUp]
		public void Init ()
		{
			supportedLangs = TLocalizationTools.GetSupportedLanguageInfo ();
		}

		[Test]
		[Description ("Check LangInfo list has data")]
		public void CheckLangInfoListHasData ()
		{
			Console.WriteLine ("Available Languages: ");
			// Each entry is logged as "- [code] native (English)" so a failing count can be
			// diagnosed from the output.
			foreach (var lang in supportedLangs) {
				Console.WriteLine (string.Format ("- [{0}] {1} ({2})",
					lang.LanguageCode,
					lang.LanguageNative,
					lang.LanguageEnglish));
			}

			Assert.Greater (supportedLangs.Count, 0);
		}

		[Test]
		[Description ("Check Supported Languages and Codes list has data")]
		public void CheckSupportedLangAndCodeListHasData ()
		{
			// Only a nonempty result is asserted; the printed lines show the exact format without
			// being checked.
			var languages = TLocalizationTools.GetSupportedLanguagesAndCodes ();

			Console.WriteLine ("Available Languages & Codes: ");
			foreach (var lang in languages) {
				Console.WriteLine (string.Format ("- {0}",lang));
			}

			Assert.Greater (languages.Count, 0);
		}

		[Test]
		[Description ("Check Supported Language Codes list has data")]
		public void CheckSupportedLangCodeListHasData ()
		{
			// As above, only Count is asserted; the codes are logged, not compared.
			var languageCodes = TLocalizationTools.GetSupportedLanguageCodes ();

			Console.WriteLine ("Available Language Codes: ");
			foreach (var langCode in languageCodes) {
				Console.WriteLine (string.Format ("- {0}", langCode));
			}

			Assert.Greater (languageCodes.Count, 0);
		}

		[Test]
		[Description ("Check index of specified Language Codes")]
		[TestCase ("en-US")]
		[TestCase ("fr-CA")]
		[TestCase ("ko-KR")]
		[TestCase ("it-IT")]
		[TestCase ("es-ES")]
		[TestCase ("pt-BR")]
		[TestCase ("pl-PL")]
		public void CheckIndexOfLangCode (string aLangCode)
		{
			// The branches below treat -1 as "not found" and any other value as a found index.
			int langCodeIdx = TLocalizationTools.IndexOf (aLangCode);
			if (langCodeIdx > -1) {
				Console.WriteLine (string.Format ("Found: [{0}] {1}", langCodeIdx, aLangCode));	
			} else {
				Console.WriteLine (string.Format ("NOT Found: [{0}] {1}", langCodeIdx, aLangCode));		
			}

			// This passes for any index from 0 upward, so it checks presence, not a particular
			// position.
			Assert.Greater (langCodeIdx, -1);
		}

		[Test]
		[Description ("Check Native Language from Code")]
		[TestCase ("en-US", ExpectedResult = "English")]
		[TestCase ("fr-CA", ExpectedResult = "French")]
		[TestCase ("ko-KR", ExpectedResult = "Korean")]
		[TestCase ("it-IT", ExpectedResult = "Italian")]
		[TestCase ("es-ES", ExpectedResult = "Spanish")]
		[TestCase ("pt-BR", ExpectedResult = "Portuguese")]
		[TestCase ("pl-PL", ExpectedResult = "Polish")]
		public string CheckLangNativeFromCode (string aLangCode)
		{
			// With ExpectedResult, NUnit fails the case when this return value differs, so there
			// is no explicit assertion; for example, "ko-KR" must yield "Korean".
			var result = TLocalizationTools.GetLanguageNativeFromCode (aLangCode);
			Console.WriteLine (string.Format ("Found: [{0}] {1}", aLangCode, result));	

			return result;
		}

		[Test]
		[Description ("Check Language Code from Native Language")]
		[TestCase ("English", ExpectedResult = "en-US")]
		[TestCase ("French", ExpectedResult = "fr-CA")]
		[TestCase ("Korean", ExpectedResult = "ko-KR")]
		[TestCase ("Italian", ExpectedResult = "it-IT")]
		[TestCase ("Spanish", ExpectedResult = "es-ES")]
		[TestCase ("Portuguese", ExpectedResult = "pt-BR")]
		[TestCase ("Polish", ExpectedResult = "pl-PL")]
		public string CheckLangCodeFromNative (string aLangNative)
		{
			// This is the inverse of the previous test: "Korean" must map back to "ko-KR", so the
			// two tests together cover the code, name, code round trip.
			var result = TLocalizationTools.GetCodeFromLanguageNative (aLangNative);
			Console.WriteLine (string.Format ("Found: [{0}] {1}", result, aLangNative));	

			return result;
		}

		[Test]
		[Description ("Check Language in English from Native Language")]
		[TestCase ("English", ExpectedResult = "English")]
		[TestCase ("French", ExpectedResult = "French")]
		[TestCase ("Korean", ExpectedResult = "Korean")]
		[TestCase ("Italian", ExpectedResult = "Italian")]
		[TestCase ("Spanish", ExpectedResult = "Spanish")]
		[TestCase ("Portuguese", ExpectedResult = "Portuguese")]
		[TestCase ("Polish", ExpectedResult = "Polish")]
		public string CheckLangEnglishFromNative (string aLangNative)
		{
			// Output must equal input for all seven cases, because the tested native names are the
			// English names.
			var result = TLocalizationTools.GetLanguageEnglishFromNative (aLangNative);
			Console.WriteLine (string.Format ("Found: [{0}] {1}", aLangNative, result));	

			return result;
		}

		[Test]
		[Description ("Check Language Native from Language in English")]
		[TestCase ("English", ExpectedResult = "English")]
		[TestCase ("French", ExpectedResult = "French")]
		[TestCase ("Korean", ExpectedResult = "Korean")]
		[TestCase ("Italian", ExpectedResult = "Italian")]
		[TestCase ("Spanish", ExpectedResult = "Spanish")]
		[TestCase ("Portuguese", ExpectedResult = "Portuguese")]
		[TestCase ("Polish", ExpectedResult = "Polish")]
		public string CheckLangNativeFromEnglish (string aLangEnglish)
		{
			// This mirrors the previous test in the other direction, and input again equals
			// expected output.
			var result = TLocalizationTools.GetLanguageNativeFromLanguageEnglish (aLangEnglish);
			Console.WriteLine (string.Format ("Found: [{0}] {1}", result, aLangEnglish));	

			return result;
		}


		[Test]
		[Description ("Check Language in English from Code")]
		[TestCase ("en-US", ExpectedResult = "English")]
		[TestCase ("fr-CA", ExpectedResult = "French")]
		[TestCase ("ko-KR", ExpectedResult = "Korean")]
		[TestCase ("it-IT", ExpectedResult = "Italian")]
		[TestCase ("es-ES", ExpectedResult = "Spanish")]
		[TestCase ("pt-BR", ExpectedResult = "Portuguese")]
		[TestCase ("pl-PL", ExpectedResult = "Polish")]
		public string CheckLangEnglishFromCode (string aLangCode)
		{
			// The same seven codes map to the same names as in CheckLangNativeFromCode, so the
			// English and native lookups by code must agree.
			var result = TLocalizationTools.GetLanguageEnglishFromCode (aLangCode);
			Console.WriteLine (string.Format ("Found: [{0}] {1}", aLangCode, result));	

			return result;
		}

		[Test]
		[Description ("Check Language Code from Language in English")]
		[TestCase ("English", ExpectedResult = "en-US")]
		[TestCase ("French", ExpectedResult = "fr-CA")]
		[TestCase ("Korean", ExpectedResult = "ko-KR")]
		[TestCase ("Italian", ExpectedResult = "it-IT")]
		[TestCase ("Spanish", ExpectedResult = "es-ES")]
		[TestCase ("Portuguese", ExpectedResult = "pt-BR")]
		[TestCase ("Polish", ExpectedResult = "pl-PL")]
		public string CheckLangCodeFromEnglish (string aLangEnglish)
		{
			// This is the inverse of CheckLangEnglishFromCode; "Polish" must give "pl-PL".
			var result = TLocalizationTools.GetCodeFromLanguageEnglish (aLangEnglish);
			Console.WriteLine (string.Format ("Found: [{0}] {1}", result, aLangEnglish));	

			return result;
		}

		[Test]
		[Description ("Check Language and Code from Language Code")]
		[TestCase ("English (en-US)", ExpectedResult = "en-US")]
		[TestCase ("French (fr-CA)", ExpectedResult = "fr-CA")]
		[TestCase ("Korean (ko-KR)", ExpectedResult = "ko-KR")]
		[TestCase ("Italian (it-IT)", ExpectedResult = "it-IT")]
		[TestCase ("Spanish (es-ES)", ExpectedResult = "es-ES")]
		[TestCase ("Portuguese (pt-BR)", ExpectedResult = "pt-BR")]
		[TestCase ("Polish (pl-PL)", ExpectedResult = "pl-PL")]
		public string CheckLangCodeFromLangAndCode (string aLanguageAndCode)
		{
			// The input has the "Name (code)" shape, and the result must be only the text inside
			// the parentheses, so "Spanish (es-ES)" gives "es-ES".
			var result = TLocalizationTools.GetCodeFromLanguageAndCode (aLanguageAndCode);
			Console.WriteLine (string.Format ("Found: [{0}] {1}", result, aLanguageAndCode));	

			return result;
		}

		[Test]
		[Description ("Check Language And Code from Code")]
		[TestCase ("en-US", ExpectedResult = "English (en-US)")]
		[TestCase ("fr-CA", ExpectedResult = "French (fr-CA)")]
		[TestCase ("ko-KR", ExpectedResult = "Korean (ko-KR)")]
		[TestCase ("it-IT", ExpectedResult = "Italian (it-IT)")]
		[TestCase ("es-ES", ExpectedResult = "Spanish (es-ES)")]
		[TestCase ("pt-BR", ExpectedResult = "Portuguese (pt-BR)")]
		[TestCase ("pl-PL", ExpectedResult = "Polish (pl-PL)")]
		public string CheckLangAndCodeFromCode (string aLangCode)
		{
			// This is the inverse of the previous test; "it-IT" must come back as "Italian
			// (it-IT)", the shape GetCodeFromLanguageAndCode accepts.
			var result = TLocalizationTools.GetLanguageAndCodeFromCode (aLangCode);
			Console.WriteLine (string.Format ("Found: [{0}] {1}", aLangCode, result));	

			return result;
		}


		[Test]
		[Description ("Check Windows Culture Code")]
		[TestCase ("en-US", ExpectedResult = "English - United States")]
		[TestCase ("fr-CA", ExpectedResult = "French - Canada")]
		[TestCase ("ko-KR", ExpectedResult = "Korean - Korea")]
		[TestCase ("it-IT", ExpectedResult = "Italian - Italy")]
		[TestCase ("es-ES", ExpectedResult = "Spanish - Spain")]
		[TestCase ("pt-BR", ExpectedResult = "Portuguese - Brazil")]
		[TestCase ("pl-PL", ExpectedResult = "Polish - Poland")]
		public string CheckWinCultureCode (string aLangCode)
		{
			// ToList is needed for List.Find, which returns the first entry whose LanguageCode
			// equals the argument exactly.
			var winCultures = TLocalizationTools.GetWindowsCultureCodes ().ToList ();
			// For these entries LanguageNative is expected to hold "Language - Country" text, so
			// "fr-CA" must give "French - Canada" rather than a bare native name.
			var result = winCultures.Find (item => item.LanguageCode == aLangCode)
				.LanguageNative;
			Console.WriteLine (string.Format ("Found: [{0}] {1}", aLangCode, result));	

			return result;
		}
	}
}

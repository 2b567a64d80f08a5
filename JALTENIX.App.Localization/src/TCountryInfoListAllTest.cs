/*
 * NUnit tests for the country list read from the static TCountryInfoListAll.Countries property.
 * Init fetches the list before every test. The tests check that it has entries, that chosen
 * countries can be found by exact name, and that GetCountryIdx of a country's three-letter code
 * returns the same position that IndexOf gives for that entry.
 */
using System;
using System.Linq;
using NUnit.Framework;

namespace JALTENIX.App.Localization
{
	[TestFixture]
	[Category ("TCountryInfoListAll")]
	class TCountryInfoListAllTest
	{
		/// <summary>
		/// Set by Init before every test, so no test reads the null initializer.
		/// </summary>
		private TCountryInfoList countryInfoList = null;

		[SetUp]
		public void Init ()
		{
			// The list comes from the static property, not from constructing and populating one as
			// TCountryInfoListTest does.
			countryInfoList = TCountryInfoListAll.Countries;
		}

		[Test]
		[Description ("Check CountryInfo list has data")]
		public void CheckCountryInfoListHasData ()
		{
			Console.WriteLine ("Available Countries: ");
			// The loop only logs every entry's three-letter code and name for inspection; only the
			// Count assertion decides the result.
			foreach (var location in countryInfoList) {
				Console.WriteLine (string.Format ("- [{0}] {1}",
					location.CountryISOCode3,
					location.CountryName));
			}

			Assert.Greater (countryInfoList.Count, 0);
		}

		[Test]
		[Description ("Check Country in list")]
		[TestCase ("Afghanistan")]
		[TestCase ("Barbados")]
		[TestCase ("Brazil")]
		[TestCase ("Costa Rica")]
		[TestCase ("United States")]
		[TestCase ("Venezuela")]
		public void CheckCountryInList (string aCountryName)
		{
			Console.WriteLine (string.Format ("{0} countries available.",countryInfoList.Count));
			// First throws InvalidOperationException when no CountryName equals the argument under
			// case-sensitive == comparison, so a missing or misspelled country fails the test
			// here.
			var country = countryInfoList.First (s => s.CountryName == aCountryName);
			Console.WriteLine (string.Format ("Country[{0}] = {1}.\n", countryInfoList.IndexOf (country), country.CountryName));
			// Once First has returned a match this holds by construction; the real check is that
			// First found one.
			Assert.AreEqual (country.CountryName, aCountryName);
		}

		[Test]
		[Description ("Check Country index in list")]
		[TestCase ("Afghanistan")]
		[TestCase ("Barbados")]
		[TestCase ("Brazil")]
		[TestCase ("Costa Rica")]
		[TestCase ("United States")]
		[TestCase ("Venezuela")]
		public void CheckCountryIdx (string aCountryName)
		{
			var country = countryInfoList.First (s => s.CountryName == aCountryName);
			Console.WriteLine (string.Format ("Country[{0}] == [{1}]: {2}.\n", countryInfoList.IndexOf (country), countryInfoList.GetCountryIdx (country.CountryISOCode3), country.CountryName));
			// Lookup by code must agree with list order; for example, if "Brazil" sits at position
			// 30, GetCountryIdx of its code must also return 30.
			Assert.AreEqual (countryInfoList.IndexOf (country), countryInfoList.GetCountryIdx (country.CountryISOCode3));
		}
	}
}

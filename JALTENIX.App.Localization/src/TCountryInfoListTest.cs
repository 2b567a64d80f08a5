/*
 * NUnit tests for a TCountryInfoList that each test builds and fills itself. Init constructs the
 * list and then calls PopulateList, and every test depends on that order. The tests check for a
 * positive Count, find three named countries by exact name, and confirm that GetCountryIdx of each
 * country's three-letter code matches its IndexOf position.
 */
using System;
using System.Linq;
using NUnit.Framework;

namespace JALTENIX.App.Localization
{
	[TestFixture]
	[Category ("TCountryInfoList")]
	class TCountryInfoListTest
	{
		private TCountryInfoList countryInfoList;
		[SetUp]
		public void Init ()
		{
			// A new instance per test keeps entries from one test out of the next.
			countryInfoList = new TCountryInfoList ();
			// The tests read the list only after this call, and CheckCountryInfoListHasData
			// asserts that it left at least one entry.
			countryInfoList.PopulateList ();
		}

		[Test]
		[Description ("Check CountryInfo list has data")]
		public void CheckCountryInfoListHasData ()
		{
			Console.WriteLine ("Available Countries: ");
			// This only logs each entry for inspection; the Count assertion below decides pass or
			// fail.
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
		[TestCase ("United States")]
		[TestCase ("Venezuela")]
		public void CheckCountryInList (string aCountryName)
		{
			Console.WriteLine (string.Format ("{0} countries available.",countryInfoList.Count));
			// First throws when no entry's name equals the argument exactly, so an absent country
			// fails here rather than at the assertion.
			var country = countryInfoList.First (s => s.CountryName == aCountryName);
			Console.WriteLine (string.Format ("Country[{0}] = {1}.\n", countryInfoList.IndexOf (country), country.CountryName));
			Assert.AreEqual (country.CountryName, aCountryName);
		}

		[Test]
		[Description ("Check Country index in list")]
		[TestCase ("Afghanistan")]
		[TestCase ("United States")]
		[TestCase ("Venezuela")]
		public void CheckCountryIdx (string aCountryName)
		{
			var country = countryInfoList.First (s => s.CountryName == aCountryName);
			Console.WriteLine (string.Format ("Country[{0}] == [{1}]: {2}.\n", countryInfoList.IndexOf (country), countryInfoList.GetCountryIdx (country.CountryISOCode3), country.CountryName));
			// Position found by code must equal position in list order, so two entries sharing a
			// code would make the indices differ.
			Assert.AreEqual (countryInfoList.IndexOf (country), countryInfoList.GetCountryIdx (country.CountryISOCode3));
		}

	}
}

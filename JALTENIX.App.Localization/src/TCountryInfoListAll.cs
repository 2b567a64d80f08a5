/*
 * Gives callers a freshly populated country list, or one country's index in it by three-letter ISO
 * code; nothing is cached between calls.
 */
namespace JALTENIX.App.Localization
{
	public static class TCountryInfoListAll
	{
		/// <summary>
		/// Each read builds and populates a new list, so store the result when it is needed more
		/// than once.
		/// </summary>
		public static TCountryInfoList Countries { get { return GetCountries(); } }
		
		public static TCountryInfoList GetCountries()
		{		
			TCountryInfoList k = new TCountryInfoList();			
			k.PopulateList();
			return k;
		}
		
		public static int GetCountryIdx(string aCountryISOCode3)
		{		
			TCountryInfoList k = new TCountryInfoList();			
			k.PopulateList();
			return k.GetCountryIdx(aCountryISOCode3);
		}		
		
	}		
}

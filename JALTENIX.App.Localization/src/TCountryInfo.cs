namespace JALTENIX.App.Localization
{
    /// <summary>
    /// One country of TCountryInfoList: display name, ISO 3166 two- and three-letter codes and
    /// dialing code.
    /// </summary>
    public class TCountryInfo
    {
        public string CountryName { get; set; }
        public string CountryISOCode2 { get; set; }
        public string CountryISOCode3 { get; set; }
        public string CountryPhoneCode { get; set; }
    }
}

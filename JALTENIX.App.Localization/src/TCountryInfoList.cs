/*
 * Builds and holds a change-notifying, in-memory table of countries and territories, each with a
 * display name, ISO 3166-1 alpha-2 and alpha-3 codes and an international calling code kept as
 * text. PopulateList empties the collection and then appends 237 hard-coded entries in
 * alphabetical order of name, ignoring case, so the table only has content after that call.
 * GetCountryIdx scans whatever the collection currently holds and turns an alpha-3 code into a
 * position. The position is only meaningful against the current contents, so use it before
 * anything clears, repopulates, inserts into or removes from the list.
 */
using System.Collections.ObjectModel;

namespace JALTENIX.App.Localization
{
    /// <summary>
    /// Derives from ObservableCollection, so each Clear and Add made by PopulateList raises
    /// CollectionChanged and PropertyChanged and lets any listener follow the rebuild. The class
    /// declares no constructor of its own, so a new instance starts with zero entries. Until
    /// PopulateList has run, GetCountryIdx returns -1 for every code.
    /// </summary>
    public class TCountryInfoList : ObservableCollection<TCountryInfo>
    {
        /// <summary>
        /// Rebuilds the whole list from scratch. The collection is cleared, then each country is
        /// created, filled and appended in turn, so on return Count is 237, index 0 is Afghanistan
        /// and index 236 is Zimbabwe. A second call again yields 237 entries, not 474. The objects
        /// are new instances, though, so references taken after an earlier call no longer point
        /// into the collection.
        /// </summary>
        public void PopulateList()
        { 
            // Clearing first is what keeps repeated calls from piling up copies. Without it each
            // call would append another full set, and GetCountryIdx, which keeps the last match,
            // would report positions in the newest copy. On an ObservableCollection this raises
            // one Reset notification ahead of the 237 Add notifications that follow.
            Clear();
            // One local is reused for every entry. Each block assigns it a fresh TCountryInfo
            // before setting fields, so reassigning it never changes an object already added,
            // which the collection holds by reference.
            TCountryInfo lCountry;

            // Afghanistan lands at index 0, so after a populate GetCountryIdx("AFG") returns 0.
            // Every later block raises the index by one, which is how the indexes quoted in the
            // comments below were counted.
            lCountry = new TCountryInfo();
            lCountry.CountryName = "Afghanistan";
            // The two- and three-letter values are ISO 3166-1 alpha-2 and alpha-3 codes written in
            // upper case. This matters because GetCountryIdx compares the alpha-3 value with
            // ordinal, case-sensitive string equality, so "afg" or "Afg" would not find this
            // entry.
            lCountry.CountryISOCode2 = "AF";
            lCountry.CountryISOCode3 = "AFG";
            // Calling codes are held as strings with no leading plus sign or international access
            // prefix, so code that formats or dials a number must add those itself. As later
            // entries show, the text is not always made of digits alone.
            lCountry.CountryPhoneCode = "93";
            // Add appends at the end and raises an Add notification carrying the new item and its
            // index. The order of these blocks is therefore both the order listeners see and the
            // numbering that GetCountryIdx reports.
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Albania";
            lCountry.CountryISOCode2 = "AL";
            lCountry.CountryISOCode3 = "ALB";
            // Albania is index 1. GetCountryIdx("ALB") compares at i = 0 (AFG, no match) and at i
            // = 1 (ALB, match), then keeps walking to the end of the list because its loop has no
            // early exit.
            lCountry.CountryPhoneCode = "355";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Algeria";
            // DZ and DZA show that the codes are not built from the first letters of the English
            // name. A code must never be derived from CountryName; read it from the entry instead.
            lCountry.CountryISOCode2 = "DZ";
            lCountry.CountryISOCode3 = "DZA";
            lCountry.CountryPhoneCode = "213";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "American Samoa";
            lCountry.CountryISOCode2 = "AS";
            lCountry.CountryISOCode3 = "ASM";
            // The code text holds a space between the shared prefix 1 and a three-digit area part.
            // int.Parse or a digits-only check would reject it, so a caller that needs a number
            // must first strip the space, turning "1 684" into 1684.
            lCountry.CountryPhoneCode = "1 684";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Andorra";
            lCountry.CountryISOCode2 = "AD";
            lCountry.CountryISOCode3 = "AND";
            lCountry.CountryPhoneCode = "376";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Angola";
            lCountry.CountryISOCode2 = "AO";
            lCountry.CountryISOCode3 = "AGO";
            lCountry.CountryPhoneCode = "244";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Anguilla";
            lCountry.CountryISOCode2 = "AI";
            lCountry.CountryISOCode3 = "AIA";
            // Same two-part form as American Samoa. Every such entry starts with 1, so comparing
            // only the first space-separated token groups Anguilla with Canada, the United States
            // and the other bare "1" entries.
            lCountry.CountryPhoneCode = "1 264";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Antarctica";
            lCountry.CountryISOCode2 = "AQ";
            lCountry.CountryISOCode3 = "ATA";
            // Antarctica, at index 7, has 672, and Norfolk Island at index 154 has it too. Calling
            // codes are therefore not unique keys: a search by phone code can return more than one
            // country and cannot pick a single entry.
            lCountry.CountryPhoneCode = "672";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Antigua and Barbuda";
            lCountry.CountryISOCode2 = "AG";
            lCountry.CountryISOCode3 = "ATG";
            lCountry.CountryPhoneCode = "1 268";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Argentina";
            lCountry.CountryISOCode2 = "AR";
            lCountry.CountryISOCode3 = "ARG";
            lCountry.CountryPhoneCode = "54";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Armenia";
            lCountry.CountryISOCode2 = "AM";
            lCountry.CountryISOCode3 = "ARM";
            lCountry.CountryPhoneCode = "374";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Aruba";
            lCountry.CountryISOCode2 = "AW";
            lCountry.CountryISOCode3 = "ABW";
            lCountry.CountryPhoneCode = "297";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Australia";
            lCountry.CountryISOCode2 = "AU";
            lCountry.CountryISOCode3 = "AUS";
            // Australia is index 12. Its 61 is also given to Christmas Island (index 45) and Cocos
            // (Keeling) Islands (index 46): three entries share one calling code but have distinct
            // alpha-3 codes, which is why the alpha-3 value is the lookup key.
            lCountry.CountryPhoneCode = "61";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Austria";
            lCountry.CountryISOCode2 = "AT";
            lCountry.CountryISOCode3 = "AUT";
            lCountry.CountryPhoneCode = "43";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Azerbaijan";
            lCountry.CountryISOCode2 = "AZ";
            lCountry.CountryISOCode3 = "AZE";
            lCountry.CountryPhoneCode = "994";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Bahaman";
            lCountry.CountryISOCode2 = "BS";
            lCountry.CountryISOCode3 = "BHS";
            // Another "1 xxx" entry. The list mixes this spaced form with a bare "1", so code that
            // expects one fixed layout for these numbers has to handle both.
            lCountry.CountryPhoneCode = "1 242";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Bahrain";
            lCountry.CountryISOCode2 = "BH";
            lCountry.CountryISOCode3 = "BHR";
            lCountry.CountryPhoneCode = "973";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Bangladesh";
            lCountry.CountryISOCode2 = "BD";
            lCountry.CountryISOCode3 = "BGD";
            // Code lengths run from one digit ("1", "7") through two ("93", "55") to three
            // ("880"), plus the spaced forms. Input masks or fixed-width columns must not assume a
            // single length.
            lCountry.CountryPhoneCode = "880";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Barbados";
            lCountry.CountryISOCode2 = "BB";
            lCountry.CountryISOCode3 = "BRB";
            lCountry.CountryPhoneCode = "1 246";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Belarus";
            lCountry.CountryISOCode2 = "BY";
            lCountry.CountryISOCode3 = "BLR";
            lCountry.CountryPhoneCode = "375";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Belgium";
            lCountry.CountryISOCode2 = "BE";
            lCountry.CountryISOCode3 = "BEL";
            lCountry.CountryPhoneCode = "32";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Belize";
            lCountry.CountryISOCode2 = "BZ";
            lCountry.CountryISOCode3 = "BLZ";
            lCountry.CountryPhoneCode = "501";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Benin";
            lCountry.CountryISOCode2 = "BJ";
            lCountry.CountryISOCode3 = "BEN";
            lCountry.CountryPhoneCode = "229";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Bermuda";
            lCountry.CountryISOCode2 = "BM";
            lCountry.CountryISOCode3 = "BMU";
            lCountry.CountryPhoneCode = "1 441";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Bhutan";
            lCountry.CountryISOCode2 = "BT";
            lCountry.CountryISOCode3 = "BTN";
            lCountry.CountryPhoneCode = "975";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Bolivia";
            lCountry.CountryISOCode2 = "BO";
            lCountry.CountryISOCode3 = "BOL";
            lCountry.CountryPhoneCode = "591";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Bosnia and Herzegovina";
            // Alpha-2 and alpha-3 codes do not share a fixed prefix, so converting between them
            // needs a table such as this list. Truncating "BIH" to two letters gives "BI", which
            // is Burundi's alpha-2 code, not this country's "BA".
            lCountry.CountryISOCode2 = "BA";
            lCountry.CountryISOCode3 = "BIH";
            lCountry.CountryPhoneCode = "387";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Botswana";
            lCountry.CountryISOCode2 = "BW";
            lCountry.CountryISOCode3 = "BWA";
            lCountry.CountryPhoneCode = "267";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Brazil";
            lCountry.CountryISOCode2 = "BR";
            lCountry.CountryISOCode3 = "BRA";
            lCountry.CountryPhoneCode = "55";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "British Indian Ocean Territory";
            lCountry.CountryISOCode2 = "IO";
            lCountry.CountryISOCode3 = "IOT";
            // This code text contains a leading 0, a space and parentheses, a shape no other entry
            // has. Anything that parses or validates CountryPhoneCode must cope with it or treat
            // it as non-numeric text.
            lCountry.CountryPhoneCode = "0 (236)";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "British Virgin Islands";
            lCountry.CountryISOCode2 = "VG";
            lCountry.CountryISOCode3 = "VGB";
            lCountry.CountryPhoneCode = "1 284";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Brunei";
            lCountry.CountryISOCode2 = "BN";
            lCountry.CountryISOCode3 = "BRN";
            lCountry.CountryPhoneCode = "673";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Bulgaria";
            lCountry.CountryISOCode2 = "BG";
            lCountry.CountryISOCode3 = "BGR";
            lCountry.CountryPhoneCode = "359";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Burkina Faso";
            lCountry.CountryISOCode2 = "BF";
            lCountry.CountryISOCode3 = "BFA";
            lCountry.CountryPhoneCode = "226";
            Add(lCountry);

            lCountry = new TCountryInfo();
            // The display name carries a bracketed alternative. Any exact comparison on
            // CountryName has to use the whole text, brackets included, so the bracketed word on
            // its own would not match.
            lCountry.CountryName = "Burma (Myanmar)";
            lCountry.CountryISOCode2 = "MM";
            lCountry.CountryISOCode3 = "MMR";
            lCountry.CountryPhoneCode = "95";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Burundi";
            lCountry.CountryISOCode2 = "BI";
            lCountry.CountryISOCode3 = "BDI";
            lCountry.CountryPhoneCode = "257";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Cambodia";
            // Because the codes don't follow the English names, the list is ordered by name, not
            // by code. Sorted by alpha-2, Cambodia's KH would fall among K entries such as Kenya's
            // KE rather than among the C names.
            lCountry.CountryISOCode2 = "KH";
            lCountry.CountryISOCode3 = "KHM";
            lCountry.CountryPhoneCode = "855";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Cameroon";
            lCountry.CountryISOCode2 = "CM";
            lCountry.CountryISOCode3 = "CMR";
            lCountry.CountryPhoneCode = "237";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Canada";
            lCountry.CountryISOCode2 = "CA";
            lCountry.CountryISOCode3 = "CAN";
            // Canada is index 38. The bare "1" is shared by Canada, Dominica, Puerto Rico, Saint
            // Kitts and Nevis, the United States and US Virgin Islands, six entries in all, while
            // other entries starting with 1 carry a spaced area part.
            lCountry.CountryPhoneCode = "1";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Cape Verde";
            lCountry.CountryISOCode2 = "CV";
            lCountry.CountryISOCode3 = "CPV";
            lCountry.CountryPhoneCode = "238";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Cayman Islands";
            lCountry.CountryISOCode2 = "KY";
            // KY and CYM begin with different letters. Even the first letter of the alpha-2 code
            // cannot be assumed to match the first letter of the alpha-3 code.
            lCountry.CountryISOCode3 = "CYM";
            lCountry.CountryPhoneCode = "1 345";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Central African Republic";
            lCountry.CountryISOCode2 = "CF";
            lCountry.CountryISOCode3 = "CAF";
            lCountry.CountryPhoneCode = "236";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Chad";
            lCountry.CountryISOCode2 = "TD";
            lCountry.CountryISOCode3 = "TCD";
            lCountry.CountryPhoneCode = "235";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Chile";
            lCountry.CountryISOCode2 = "CL";
            lCountry.CountryISOCode3 = "CHL";
            lCountry.CountryPhoneCode = "56";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "China";
            lCountry.CountryISOCode2 = "CN";
            lCountry.CountryISOCode3 = "CHN";
            lCountry.CountryPhoneCode = "86";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Christmas Island";
            lCountry.CountryISOCode2 = "CX";
            lCountry.CountryISOCode3 = "CXR";
            // Second of the three "61" entries, at index 45, between China and Cocos (Keeling)
            // Islands.
            lCountry.CountryPhoneCode = "61";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Cocos (Keeling) Islands";
            lCountry.CountryISOCode2 = "CC";
            lCountry.CountryISOCode3 = "CCK";
            // Third "61" entry, at index 46. The name also contains parentheses, so the earlier
            // point about exact name comparisons holds here too.
            lCountry.CountryPhoneCode = "61";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Colombia ";
            lCountry.CountryISOCode2 = "CO";
            lCountry.CountryISOCode3 = "COL";
            lCountry.CountryPhoneCode = "57";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Comoros";
            lCountry.CountryISOCode2 = "KM";
            // KM and COM share only one letter in the same spot. This is another case where
            // neither code can be derived from the other.
            lCountry.CountryISOCode3 = "COM";
            lCountry.CountryPhoneCode = "269";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Cook Islands";
            lCountry.CountryISOCode2 = "CK";
            lCountry.CountryISOCode3 = "COK";
            lCountry.CountryPhoneCode = "682";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Costa Rica";
            lCountry.CountryISOCode2 = "CR";
            lCountry.CountryISOCode3 = "CRC";
            lCountry.CountryPhoneCode = "506";
            Add(lCountry);

            lCountry = new TCountryInfo();
            // The name contains the non-ASCII letter ô and an apostrophe. The source file's
            // encoding must keep the ô intact, and an ordinal comparison with the ASCII spelling
            // "Cote d'Ivoire" finds no match.
            lCountry.CountryName = "Côte d'Ivoire";
            lCountry.CountryISOCode2 = "CI";
            lCountry.CountryISOCode3 = "CIV";
            lCountry.CountryPhoneCode = "225";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Croatia";
            lCountry.CountryISOCode2 = "HR";
            lCountry.CountryISOCode3 = "HRV";
            lCountry.CountryPhoneCode = "385";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Cuba";
            lCountry.CountryISOCode2 = "CU";
            lCountry.CountryISOCode3 = "CUB";
            lCountry.CountryPhoneCode = "53";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Cyprus";
            lCountry.CountryISOCode2 = "CY";
            lCountry.CountryISOCode3 = "CYP";
            lCountry.CountryPhoneCode = "357";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Czech Republic";
            lCountry.CountryISOCode2 = "CZ";
            lCountry.CountryISOCode3 = "CZE";
            lCountry.CountryPhoneCode = "420";
            Add(lCountry);

            lCountry = new TCountryInfo();
            // Index 56. Its name is close to that of Republic of the Congo at index 172, but the
            // codes differ (CD/COD against CG/COG). Matching by code rather than by name substring
            // keeps the two apart.
            lCountry.CountryName = "Democratic Republic of the Congo";
            lCountry.CountryISOCode2 = "CD";
            lCountry.CountryISOCode3 = "COD";
            lCountry.CountryPhoneCode = "243";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Denmark";
            lCountry.CountryISOCode2 = "DK";
            lCountry.CountryISOCode3 = "DNK";
            lCountry.CountryPhoneCode = "45";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Djibouti";
            lCountry.CountryISOCode2 = "DJ";
            lCountry.CountryISOCode3 = "DJI";
            lCountry.CountryPhoneCode = "253";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Dominica";
            lCountry.CountryISOCode2 = "DM";
            lCountry.CountryISOCode3 = "DMA";
            // Dominica uses the bare "1" while Dominican Republic, the very next entry, uses "1
            // 809". Grouping or sorting by the raw string puts Dominica with Canada and the United
            // States, not with the other spaced "1" entries.
            lCountry.CountryPhoneCode = "1";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Dominican Republic";
            lCountry.CountryISOCode2 = "DO";
            lCountry.CountryISOCode3 = "DOM";
            lCountry.CountryPhoneCode = "1 809";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Ecuador";
            lCountry.CountryISOCode2 = "EC";
            lCountry.CountryISOCode3 = "ECU";
            lCountry.CountryPhoneCode = "593";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Egypt";
            lCountry.CountryISOCode2 = "EG";
            lCountry.CountryISOCode3 = "EGY";
            // A two-digit code. Neither the length nor the first digit marks a country on its own,
            // as shown by the "20" here and the "290" given to Saint Helena.
            lCountry.CountryPhoneCode = "20";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "El Salvador";
            lCountry.CountryISOCode2 = "SV";
            lCountry.CountryISOCode3 = "SLV";
            lCountry.CountryPhoneCode = "503";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Equatorial Guinea";
            lCountry.CountryISOCode2 = "GQ";
            lCountry.CountryISOCode3 = "GNQ";
            lCountry.CountryPhoneCode = "240";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Eritrea";
            lCountry.CountryISOCode2 = "ER";
            lCountry.CountryISOCode3 = "ERI";
            lCountry.CountryPhoneCode = "291";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Estonia";
            lCountry.CountryISOCode2 = "EE";
            lCountry.CountryISOCode3 = "EST";
            lCountry.CountryPhoneCode = "372";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Ethiopia";
            lCountry.CountryISOCode2 = "ET";
            lCountry.CountryISOCode3 = "ETH";
            lCountry.CountryPhoneCode = "251";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Falkland Islands";
            lCountry.CountryISOCode2 = "FK";
            lCountry.CountryISOCode3 = "FLK";
            lCountry.CountryPhoneCode = "500";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Faroe Islands";
            lCountry.CountryISOCode2 = "FO";
            lCountry.CountryISOCode3 = "FRO";
            lCountry.CountryPhoneCode = "298";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Fiji";
            lCountry.CountryISOCode2 = "FJ";
            lCountry.CountryISOCode3 = "FJI";
            lCountry.CountryPhoneCode = "679";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Finland";
            lCountry.CountryISOCode2 = "FI";
            lCountry.CountryISOCode3 = "FIN";
            lCountry.CountryPhoneCode = "358";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "France";
            lCountry.CountryISOCode2 = "FR";
            lCountry.CountryISOCode3 = "FRA";
            lCountry.CountryPhoneCode = "33";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "French Polynesia";
            lCountry.CountryISOCode2 = "PF";
            lCountry.CountryISOCode3 = "PYF";
            lCountry.CountryPhoneCode = "689";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Gabon";
            lCountry.CountryISOCode2 = "GA";
            lCountry.CountryISOCode3 = "GAB";
            lCountry.CountryPhoneCode = "241";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Gambia";
            lCountry.CountryISOCode2 = "GM";
            lCountry.CountryISOCode3 = "GMB";
            lCountry.CountryPhoneCode = "220";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Gaza Strip";
            // Both ISO fields are empty strings, so this entry (index 76) can never be returned by
            // GetCountryIdx. A search for "" matches here and again at Kosovo (index 110), and
            // because the loop keeps the last match it returns 110.
            lCountry.CountryISOCode2 = "";
            lCountry.CountryISOCode3 = "";
            // 970 is also given to Palestine at index 161, so the two entries can be told apart
            // only by name or by Palestine's own codes.
            lCountry.CountryPhoneCode = "970";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Georgia";
            lCountry.CountryISOCode2 = "GE";
            lCountry.CountryISOCode3 = "GEO";
            lCountry.CountryPhoneCode = "995";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Germany";
            // Another case where neither code comes from the English name: DE and DEU. Anything
            // that builds a code from a displayed name would produce the wrong value here.
            lCountry.CountryISOCode2 = "DE";
            lCountry.CountryISOCode3 = "DEU";
            lCountry.CountryPhoneCode = "49";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Ghana";
            lCountry.CountryISOCode2 = "GH";
            lCountry.CountryISOCode3 = "GHA";
            lCountry.CountryPhoneCode = "233";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Gibraltar";
            lCountry.CountryISOCode2 = "GI";
            lCountry.CountryISOCode3 = "GIB";
            lCountry.CountryPhoneCode = "350";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Greece";
            lCountry.CountryISOCode2 = "GR";
            lCountry.CountryISOCode3 = "GRC";
            lCountry.CountryPhoneCode = "30";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Greenland";
            lCountry.CountryISOCode2 = "GL";
            lCountry.CountryISOCode3 = "GRL";
            lCountry.CountryPhoneCode = "299";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Grenada";
            lCountry.CountryISOCode2 = "GD";
            lCountry.CountryISOCode3 = "GRD";
            lCountry.CountryPhoneCode = "1 473";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Guam";
            lCountry.CountryISOCode2 = "GU";
            lCountry.CountryISOCode3 = "GUM";
            // Guam sits in the spaced "1 xxx" group. Stripping the space gives the four-digit
            // 1671, the same length as the other numbers built this way.
            lCountry.CountryPhoneCode = "1 671";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Guatemala";
            lCountry.CountryISOCode2 = "GT";
            lCountry.CountryISOCode3 = "GTM";
            lCountry.CountryPhoneCode = "502";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Guinea";
            lCountry.CountryISOCode2 = "GN";
            lCountry.CountryISOCode3 = "GIN";
            lCountry.CountryPhoneCode = "224";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Guinea-Bissau";
            // Guinea-Bissau is GW/GNB, Equatorial Guinea GQ/GNQ and Guinea GN/GIN. A prefix search
            // for "GN" over alpha-3 values would return the first two but not Guinea, whose
            // alpha-2 code is "GN", which is why GetCountryIdx uses exact equality.
            lCountry.CountryISOCode2 = "GW";
            lCountry.CountryISOCode3 = "GNB";
            lCountry.CountryPhoneCode = "245";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Guyana";
            lCountry.CountryISOCode2 = "GY";
            lCountry.CountryISOCode3 = "GUY";
            lCountry.CountryPhoneCode = "592";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Haiti ";
            lCountry.CountryISOCode2 = "HT";
            lCountry.CountryISOCode3 = "HTI";
            lCountry.CountryPhoneCode = "509";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Holy See (Vatican City)";
            lCountry.CountryISOCode2 = "VA";
            lCountry.CountryISOCode3 = "VAT";
            // Index 90, with 39, the same code as Italy at index 102. Its name contains
            // parentheses as well.
            lCountry.CountryPhoneCode = "39";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Honduras";
            lCountry.CountryISOCode2 = "HN";
            lCountry.CountryISOCode3 = "HND";
            lCountry.CountryPhoneCode = "504";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Hong Kong";
            lCountry.CountryISOCode2 = "HK";
            lCountry.CountryISOCode3 = "HKG";
            lCountry.CountryPhoneCode = "852";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Hungary";
            lCountry.CountryISOCode2 = "HU";
            lCountry.CountryISOCode3 = "HUN";
            lCountry.CountryPhoneCode = "36";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Iceland";
            lCountry.CountryISOCode2 = "IS";
            lCountry.CountryISOCode3 = "ISL";
            lCountry.CountryPhoneCode = "354";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "India ";
            lCountry.CountryISOCode2 = "IN";
            lCountry.CountryISOCode3 = "IND";
            lCountry.CountryPhoneCode = "91";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Indonesia";
            lCountry.CountryISOCode2 = "ID";
            lCountry.CountryISOCode3 = "IDN";
            lCountry.CountryPhoneCode = "62";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Iran";
            lCountry.CountryISOCode2 = "IR";
            lCountry.CountryISOCode3 = "IRN";
            lCountry.CountryPhoneCode = "98";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Iraq";
            lCountry.CountryISOCode2 = "IQ";
            lCountry.CountryISOCode3 = "IRQ";
            lCountry.CountryPhoneCode = "964";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Ireland";
            lCountry.CountryISOCode2 = "IE";
            lCountry.CountryISOCode3 = "IRL";
            lCountry.CountryPhoneCode = "353";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Isle of Man";
            lCountry.CountryISOCode2 = "IM";
            lCountry.CountryISOCode3 = "IMN";
            // Index 100, sharing 44 with the United Kingdom at index 224. The two are
            // distinguishable only through their ISO codes.
            lCountry.CountryPhoneCode = "44";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Israel";
            lCountry.CountryISOCode2 = "IL";
            lCountry.CountryISOCode3 = "ISR";
            lCountry.CountryPhoneCode = "972";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Italy";
            lCountry.CountryISOCode2 = "IT";
            lCountry.CountryISOCode3 = "ITA";
            // Italy at index 102, the second entry with 39.
            lCountry.CountryPhoneCode = "39";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Jamaica";
            lCountry.CountryISOCode2 = "JM";
            lCountry.CountryISOCode3 = "JAM";
            lCountry.CountryPhoneCode = "1 876";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Japan";
            lCountry.CountryISOCode2 = "JP";
            lCountry.CountryISOCode3 = "JPN";
            lCountry.CountryPhoneCode = "81";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Jersey";
            lCountry.CountryISOCode2 = "JE";
            lCountry.CountryISOCode3 = "JEY";
            // The calling code is an empty string here, as it is for Svalbard and Western Sahara.
            // Code that builds a full number from this field must treat "" as "no known prefix"
            // rather than as a digit sequence.
            lCountry.CountryPhoneCode = "";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Jordan";
            lCountry.CountryISOCode2 = "JO";
            lCountry.CountryISOCode3 = "JOR";
            lCountry.CountryPhoneCode = "962";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Kazakhstan";
            lCountry.CountryISOCode2 = "KZ";
            lCountry.CountryISOCode3 = "KAZ";
            // Index 107, sharing 7 with Russia at index 174. A one-digit code is the shortest form
            // in the list.
            lCountry.CountryPhoneCode = "7";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Kenya";
            lCountry.CountryISOCode2 = "KE";
            lCountry.CountryISOCode3 = "KEN";
            lCountry.CountryPhoneCode = "254";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Kiribati";
            lCountry.CountryISOCode2 = "KI";
            lCountry.CountryISOCode3 = "KIR";
            lCountry.CountryPhoneCode = "686";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Kosovo";
            // Like Gaza Strip, empty ISO codes. This is the last entry whose alpha-3 code is "",
            // so GetCountryIdx("") returns its index, 110.
            lCountry.CountryISOCode2 = "";
            lCountry.CountryISOCode3 = "";
            // 381 is also Serbia's code, at index 188. A lookup by phone code alone cannot tell
            // this entry from Serbia.
            lCountry.CountryPhoneCode = "381";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Kuwait";
            lCountry.CountryISOCode2 = "KW";
            lCountry.CountryISOCode3 = "KWT";
            lCountry.CountryPhoneCode = "965";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Kyrgyzstan";
            lCountry.CountryISOCode2 = "KG";
            lCountry.CountryISOCode3 = "KGZ";
            lCountry.CountryPhoneCode = "996";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Laos";
            lCountry.CountryISOCode2 = "LA";
            lCountry.CountryISOCode3 = "LAO";
            lCountry.CountryPhoneCode = "856";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Latvia";
            lCountry.CountryISOCode2 = "LV";
            lCountry.CountryISOCode3 = "LVA";
            lCountry.CountryPhoneCode = "371";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Lebanon";
            lCountry.CountryISOCode2 = "LB";
            lCountry.CountryISOCode3 = "LBN";
            lCountry.CountryPhoneCode = "961";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Lesotho";
            lCountry.CountryISOCode2 = "LS";
            lCountry.CountryISOCode3 = "LSO";
            lCountry.CountryPhoneCode = "266";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Liberia";
            lCountry.CountryISOCode2 = "LR";
            lCountry.CountryISOCode3 = "LBR";
            lCountry.CountryPhoneCode = "231";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Libya";
            lCountry.CountryISOCode2 = "LY";
            lCountry.CountryISOCode3 = "LBY";
            lCountry.CountryPhoneCode = "218";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Liechtenstein";
            lCountry.CountryISOCode2 = "LI";
            lCountry.CountryISOCode3 = "LIE";
            lCountry.CountryPhoneCode = "423";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Lithuania ";
            lCountry.CountryISOCode2 = "LT";
            lCountry.CountryISOCode3 = "LTU";
            lCountry.CountryPhoneCode = "370";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Luxembourg";
            lCountry.CountryISOCode2 = "LU";
            lCountry.CountryISOCode3 = "LUX";
            lCountry.CountryPhoneCode = "352";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Macau";
            lCountry.CountryISOCode2 = "MO";
            lCountry.CountryISOCode3 = "MAC";
            lCountry.CountryPhoneCode = "853";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Macedonia";
            lCountry.CountryISOCode2 = "MK";
            lCountry.CountryISOCode3 = "MKD";
            lCountry.CountryPhoneCode = "389";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Madagascar";
            lCountry.CountryISOCode2 = "MG";
            lCountry.CountryISOCode3 = "MDG";
            lCountry.CountryPhoneCode = "261";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Malawi";
            lCountry.CountryISOCode2 = "MW";
            lCountry.CountryISOCode3 = "MWI";
            lCountry.CountryPhoneCode = "265";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Malaysia ";
            lCountry.CountryISOCode2 = "MY";
            lCountry.CountryISOCode3 = "MYS";
            lCountry.CountryPhoneCode = "60";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Maldives";
            lCountry.CountryISOCode2 = "MV";
            lCountry.CountryISOCode3 = "MDV";
            lCountry.CountryPhoneCode = "960";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Mali";
            lCountry.CountryISOCode2 = "ML";
            lCountry.CountryISOCode3 = "MLI";
            lCountry.CountryPhoneCode = "223";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Malta";
            lCountry.CountryISOCode2 = "MT";
            lCountry.CountryISOCode3 = "MLT";
            lCountry.CountryPhoneCode = "356";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Marshall Islands";
            lCountry.CountryISOCode2 = "MH";
            lCountry.CountryISOCode3 = "MHL";
            lCountry.CountryPhoneCode = "692";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Mauritania";
            lCountry.CountryISOCode2 = "MR";
            lCountry.CountryISOCode3 = "MRT";
            lCountry.CountryPhoneCode = "222";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Mauritius ";
            lCountry.CountryISOCode2 = "MU";
            lCountry.CountryISOCode3 = "MUS";
            lCountry.CountryPhoneCode = "230";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Mayotte";
            lCountry.CountryISOCode2 = "YT";
            // YT and MYT share only the final T. Another entry whose alpha-2 code can't be
            // recovered from its alpha-3 code.
            lCountry.CountryISOCode3 = "MYT";
            lCountry.CountryPhoneCode = "262";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Mexico";
            lCountry.CountryISOCode2 = "MX";
            lCountry.CountryISOCode3 = "MEX";
            lCountry.CountryPhoneCode = "52";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Micronesia";
            lCountry.CountryISOCode2 = "FM";
            lCountry.CountryISOCode3 = "FSM";
            lCountry.CountryPhoneCode = "691";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Moldova";
            lCountry.CountryISOCode2 = "MD";
            lCountry.CountryISOCode3 = "MDA";
            lCountry.CountryPhoneCode = "373";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Monaco";
            lCountry.CountryISOCode2 = "MC";
            lCountry.CountryISOCode3 = "MCO";
            lCountry.CountryPhoneCode = "377";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Mongolia";
            lCountry.CountryISOCode2 = "MN";
            lCountry.CountryISOCode3 = "MNG";
            lCountry.CountryPhoneCode = "976";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Montenegro";
            // Index 139. Truncating Mexico's alpha-3 code "MEX" (index 134) to two letters gives
            // "ME", which is this entry's alpha-2 code, not Mexico's "MX".
            lCountry.CountryISOCode2 = "ME";
            lCountry.CountryISOCode3 = "MNE";
            lCountry.CountryPhoneCode = "382";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Montserrat";
            lCountry.CountryISOCode2 = "MS";
            lCountry.CountryISOCode3 = "MSR";
            lCountry.CountryPhoneCode = "1 664";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Morocco";
            lCountry.CountryISOCode2 = "MA";
            lCountry.CountryISOCode3 = "MAR";
            lCountry.CountryPhoneCode = "212";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Mozambique";
            lCountry.CountryISOCode2 = "MZ";
            lCountry.CountryISOCode3 = "MOZ";
            lCountry.CountryPhoneCode = "258";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Namibia";
            lCountry.CountryISOCode2 = "NA";
            lCountry.CountryISOCode3 = "NAM";
            lCountry.CountryPhoneCode = "264";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Nauru";
            lCountry.CountryISOCode2 = "NR";
            lCountry.CountryISOCode3 = "NRU";
            lCountry.CountryPhoneCode = "674";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Nepal";
            lCountry.CountryISOCode2 = "NP";
            lCountry.CountryISOCode3 = "NPL";
            lCountry.CountryPhoneCode = "977";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Netherlands";
            lCountry.CountryISOCode2 = "NL";
            lCountry.CountryISOCode3 = "NLD";
            lCountry.CountryPhoneCode = "31";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Netherlands Antilles";
            // Its code "599" also appears as the part after the space in Saint Martin's "1 599". A
            // substring search over calling codes would therefore link the two entries.
            lCountry.CountryISOCode2 = "AN";
            lCountry.CountryISOCode3 = "ANT";
            lCountry.CountryPhoneCode = "599";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "New Caledonia";
            lCountry.CountryISOCode2 = "NC";
            lCountry.CountryISOCode3 = "NCL";
            lCountry.CountryPhoneCode = "687";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "New Zealand";
            lCountry.CountryISOCode2 = "NZ";
            lCountry.CountryISOCode3 = "NZL";
            lCountry.CountryPhoneCode = "64";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Nicaragua";
            lCountry.CountryISOCode2 = "NI";
            lCountry.CountryISOCode3 = "NIC";
            lCountry.CountryPhoneCode = "505";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Niger";
            lCountry.CountryISOCode2 = "NE";
            lCountry.CountryISOCode3 = "NER";
            lCountry.CountryPhoneCode = "227";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Nigeria";
            lCountry.CountryISOCode2 = "NG";
            lCountry.CountryISOCode3 = "NGA";
            lCountry.CountryPhoneCode = "234";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Niue";
            lCountry.CountryISOCode2 = "NU";
            lCountry.CountryISOCode3 = "NIU";
            lCountry.CountryPhoneCode = "683";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Norfolk Island";
            lCountry.CountryISOCode2 = "NF";
            lCountry.CountryISOCode3 = "NFK";
            // Second entry with 672, at index 154, after Antarctica at index 7.
            lCountry.CountryPhoneCode = "672";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "North Korea";
            lCountry.CountryISOCode2 = "KP";
            // KP and PRK have no letters in the same positions, so no string rule maps one to the
            // other.
            lCountry.CountryISOCode3 = "PRK";
            lCountry.CountryPhoneCode = "850";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Northern Mariana Islands";
            lCountry.CountryISOCode2 = "MP";
            lCountry.CountryISOCode3 = "MNP";
            // Stripping the "1 " prefix from this code leaves "670", which equals Timor-Leste's
            // code. The two parts of a spaced code have to be kept together when comparing.
            lCountry.CountryPhoneCode = "1 670";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Norway";
            lCountry.CountryISOCode2 = "NO";
            lCountry.CountryISOCode3 = "NOR";
            lCountry.CountryPhoneCode = "47";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Oman";
            lCountry.CountryISOCode2 = "OM";
            lCountry.CountryISOCode3 = "OMN";
            lCountry.CountryPhoneCode = "968";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Pakistan";
            lCountry.CountryISOCode2 = "PK";
            lCountry.CountryISOCode3 = "PAK";
            lCountry.CountryPhoneCode = "92";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Palau";
            lCountry.CountryISOCode2 = "PW";
            lCountry.CountryISOCode3 = "PLW";
            lCountry.CountryPhoneCode = "680";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Palestine";
            lCountry.CountryISOCode2 = "PS";
            // Index 161, with codes PS/PSE. GetCountryIdx("PSE") finds only this entry, even
            // though Gaza Strip carries the same calling code 970.
            lCountry.CountryISOCode3 = "PSE";
            lCountry.CountryPhoneCode = "970";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Panama";
            lCountry.CountryISOCode2 = "PA";
            lCountry.CountryISOCode3 = "PAN";
            lCountry.CountryPhoneCode = "507";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Papua New Guinea";
            lCountry.CountryISOCode2 = "PG";
            lCountry.CountryISOCode3 = "PNG";
            lCountry.CountryPhoneCode = "675";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Paraguay";
            lCountry.CountryISOCode2 = "PY";
            lCountry.CountryISOCode3 = "PRY";
            lCountry.CountryPhoneCode = "595";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Peru ";
            lCountry.CountryISOCode2 = "PE";
            lCountry.CountryISOCode3 = "PER";
            lCountry.CountryPhoneCode = "51";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Philippines";
            lCountry.CountryISOCode2 = "PH";
            lCountry.CountryISOCode3 = "PHL";
            lCountry.CountryPhoneCode = "63";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Pitcairn Islands";
            lCountry.CountryISOCode2 = "PN";
            lCountry.CountryISOCode3 = "PCN";
            lCountry.CountryPhoneCode = "870";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Poland";
            lCountry.CountryISOCode2 = "PL";
            lCountry.CountryISOCode3 = "POL";
            lCountry.CountryPhoneCode = "48";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Portugal";
            lCountry.CountryISOCode2 = "PT";
            lCountry.CountryISOCode3 = "PRT";
            lCountry.CountryPhoneCode = "351";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Puerto Rico";
            lCountry.CountryISOCode2 = "PR";
            lCountry.CountryISOCode3 = "PRI";
            // One of the six bare "1" entries.
            lCountry.CountryPhoneCode = "1";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Qatar";
            lCountry.CountryISOCode2 = "QA";
            lCountry.CountryISOCode3 = "QAT";
            lCountry.CountryPhoneCode = "974";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Republic of the Congo";
            // Index 172. Its codes CG/COG differ from the Democratic Republic of the Congo's
            // CD/COD at index 56, even though the names overlap.
            lCountry.CountryISOCode2 = "CG";
            lCountry.CountryISOCode3 = "COG";
            lCountry.CountryPhoneCode = "242";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Romania";
            lCountry.CountryISOCode2 = "RO";
            lCountry.CountryISOCode3 = "ROU";
            lCountry.CountryPhoneCode = "40";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Russia";
            lCountry.CountryISOCode2 = "RU";
            lCountry.CountryISOCode3 = "RUS";
            // Index 174, the second entry with 7.
            lCountry.CountryPhoneCode = "7";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Rwanda";
            lCountry.CountryISOCode2 = "RW";
            lCountry.CountryISOCode3 = "RWA";
            lCountry.CountryPhoneCode = "250";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Saint Barthelemy";
            lCountry.CountryISOCode2 = "BL";
            lCountry.CountryISOCode3 = "BLM";
            lCountry.CountryPhoneCode = "590";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Saint Helena";
            lCountry.CountryISOCode2 = "SH";
            lCountry.CountryISOCode3 = "SHN";
            lCountry.CountryPhoneCode = "290";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Saint Kitts and Nevis";
            lCountry.CountryISOCode2 = "KN";
            lCountry.CountryISOCode3 = "KNA";
            // Bare "1", while Saint Lucia and Saint Vincent and the Grenadines nearby use the
            // spaced "1 xxx" form.
            lCountry.CountryPhoneCode = "1";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Saint Lucia";
            lCountry.CountryISOCode2 = "LC";
            lCountry.CountryISOCode3 = "LCA";
            lCountry.CountryPhoneCode = "1 758";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Saint Martin";
            lCountry.CountryISOCode2 = "MF";
            lCountry.CountryISOCode3 = "MAF";
            // "1 599" shares its trailing part with Netherlands Antilles' "599". Only the full
            // string tells them apart.
            lCountry.CountryPhoneCode = "1 599";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Saint Pierre and Miquelon";
            lCountry.CountryISOCode2 = "PM";
            lCountry.CountryISOCode3 = "SPM";
            lCountry.CountryPhoneCode = "508";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Saint Vincent and the Grenadines";
            lCountry.CountryISOCode2 = "VC";
            lCountry.CountryISOCode3 = "VCT";
            lCountry.CountryPhoneCode = "1 784";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Samoa";
            lCountry.CountryISOCode2 = "WS";
            lCountry.CountryISOCode3 = "WSM";
            lCountry.CountryPhoneCode = "685";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "San Marino";
            lCountry.CountryISOCode2 = "SM";
            lCountry.CountryISOCode3 = "SMR";
            lCountry.CountryPhoneCode = "378";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Sao Tome and Principe";
            lCountry.CountryISOCode2 = "ST";
            lCountry.CountryISOCode3 = "STP";
            lCountry.CountryPhoneCode = "239";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Saudi Arabia";
            lCountry.CountryISOCode2 = "SA";
            lCountry.CountryISOCode3 = "SAU";
            lCountry.CountryPhoneCode = "966";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Senegal";
            lCountry.CountryISOCode2 = "SN";
            lCountry.CountryISOCode3 = "SEN";
            lCountry.CountryPhoneCode = "221";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Serbia";
            lCountry.CountryISOCode2 = "RS";
            lCountry.CountryISOCode3 = "SRB";
            // Index 188, the second entry with 381.
            lCountry.CountryPhoneCode = "381";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Seychelles";
            lCountry.CountryISOCode2 = "SC";
            lCountry.CountryISOCode3 = "SYC";
            lCountry.CountryPhoneCode = "248";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Sierra Leone";
            lCountry.CountryISOCode2 = "SL";
            lCountry.CountryISOCode3 = "SLE";
            lCountry.CountryPhoneCode = "232";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Singapore";
            lCountry.CountryISOCode2 = "SG";
            lCountry.CountryISOCode3 = "SGP";
            lCountry.CountryPhoneCode = "65";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Slovakia";
            lCountry.CountryISOCode2 = "SK";
            lCountry.CountryISOCode3 = "SVK";
            lCountry.CountryPhoneCode = "421";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Slovenia";
            lCountry.CountryISOCode2 = "SI";
            lCountry.CountryISOCode3 = "SVN";
            lCountry.CountryPhoneCode = "386";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Solomon Islands";
            lCountry.CountryISOCode2 = "SB";
            lCountry.CountryISOCode3 = "SLB";
            lCountry.CountryPhoneCode = "677";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Somalia";
            lCountry.CountryISOCode2 = "SO";
            lCountry.CountryISOCode3 = "SOM";
            lCountry.CountryPhoneCode = "252";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "South Africa";
            // ZA and ZAF again show that the codes are not derived from the English name.
            lCountry.CountryISOCode2 = "ZA";
            lCountry.CountryISOCode3 = "ZAF";
            lCountry.CountryPhoneCode = "27";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "South Korea";
            lCountry.CountryISOCode2 = "KR";
            lCountry.CountryISOCode3 = "KOR";
            lCountry.CountryPhoneCode = "82";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Spain";
            lCountry.CountryISOCode2 = "ES";
            lCountry.CountryISOCode3 = "ESP";
            lCountry.CountryPhoneCode = "34";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Sri Lanka";
            lCountry.CountryISOCode2 = "LK";
            lCountry.CountryISOCode3 = "LKA";
            lCountry.CountryPhoneCode = "94";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Sudan";
            lCountry.CountryISOCode2 = "SD";
            lCountry.CountryISOCode3 = "SDN";
            lCountry.CountryPhoneCode = "249";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Suriname";
            lCountry.CountryISOCode2 = "SR";
            lCountry.CountryISOCode3 = "SUR";
            lCountry.CountryPhoneCode = "597";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Svalbard";
            lCountry.CountryISOCode2 = "SJ";
            lCountry.CountryISOCode3 = "SJM";
            // Empty calling code (index 202). Like Jersey and Western Sahara, it needs a caller
            // that tolerates "".
            lCountry.CountryPhoneCode = "";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Swaziland";
            lCountry.CountryISOCode2 = "SZ";
            lCountry.CountryISOCode3 = "SWZ";
            lCountry.CountryPhoneCode = "268";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Sweden";
            lCountry.CountryISOCode2 = "SE";
            lCountry.CountryISOCode3 = "SWE";
            lCountry.CountryPhoneCode = "46";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Switzerland";
            // CH and CHE, with no link to the English name. Searching by name initials would not
            // find it.
            lCountry.CountryISOCode2 = "CH";
            lCountry.CountryISOCode3 = "CHE";
            lCountry.CountryPhoneCode = "41";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Syria";
            lCountry.CountryISOCode2 = "SY";
            lCountry.CountryISOCode3 = "SYR";
            lCountry.CountryPhoneCode = "963";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Taiwan";
            lCountry.CountryISOCode2 = "TW";
            lCountry.CountryISOCode3 = "TWN";
            lCountry.CountryPhoneCode = "886";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Tajikistan";
            lCountry.CountryISOCode2 = "TJ";
            lCountry.CountryISOCode3 = "TJK";
            lCountry.CountryPhoneCode = "992";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Tanzania";
            lCountry.CountryISOCode2 = "TZ";
            lCountry.CountryISOCode3 = "TZA";
            lCountry.CountryPhoneCode = "255";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Thailand";
            lCountry.CountryISOCode2 = "TH";
            lCountry.CountryISOCode3 = "THA";
            lCountry.CountryPhoneCode = "66";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Timor-Leste";
            lCountry.CountryISOCode2 = "TL";
            lCountry.CountryISOCode3 = "TLS";
            // Timor-Leste at "670". Compare Northern Mariana Islands' "1 670", where the same
            // digits follow a different prefix.
            lCountry.CountryPhoneCode = "670";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Togo";
            lCountry.CountryISOCode2 = "TG";
            lCountry.CountryISOCode3 = "TGO";
            lCountry.CountryPhoneCode = "228";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Tokelau";
            lCountry.CountryISOCode2 = "TK";
            lCountry.CountryISOCode3 = "TKL";
            lCountry.CountryPhoneCode = "690";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Tonga";
            lCountry.CountryISOCode2 = "TO";
            lCountry.CountryISOCode3 = "TON";
            lCountry.CountryPhoneCode = "676";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Trinidad and Tobago";
            lCountry.CountryISOCode2 = "TT";
            lCountry.CountryISOCode3 = "TTO";
            lCountry.CountryPhoneCode = "1 868";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Tunisia";
            lCountry.CountryISOCode2 = "TN";
            lCountry.CountryISOCode3 = "TUN";
            lCountry.CountryPhoneCode = "216";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Turkey";
            lCountry.CountryISOCode2 = "TR";
            lCountry.CountryISOCode3 = "TUR";
            lCountry.CountryPhoneCode = "90";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Turkmenistan";
            lCountry.CountryISOCode2 = "TM";
            lCountry.CountryISOCode3 = "TKM";
            lCountry.CountryPhoneCode = "993";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Turks and Caicos Islands";
            lCountry.CountryISOCode2 = "TC";
            lCountry.CountryISOCode3 = "TCA";
            lCountry.CountryPhoneCode = "1 649";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Tuvalu";
            lCountry.CountryISOCode2 = "TV";
            lCountry.CountryISOCode3 = "TUV";
            lCountry.CountryPhoneCode = "688";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Uganda";
            lCountry.CountryISOCode2 = "UG";
            lCountry.CountryISOCode3 = "UGA";
            lCountry.CountryPhoneCode = "256";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Ukraine";
            lCountry.CountryISOCode2 = "UA";
            lCountry.CountryISOCode3 = "UKR";
            lCountry.CountryPhoneCode = "380";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "United Arab Emirates";
            lCountry.CountryISOCode2 = "AE";
            lCountry.CountryISOCode3 = "ARE";
            lCountry.CountryPhoneCode = "971";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "United Kingdom";
            lCountry.CountryISOCode2 = "GB";
            // Index 224, the second entry with 44, after Isle of Man.
            lCountry.CountryISOCode3 = "GBR";
            lCountry.CountryPhoneCode = "44";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "United States";
            // Index 225. GetCountryIdx("USA") sets the result at i = 225 but still checks the
            // remaining 11 entries, so a full scan of all 237 always happens.
            lCountry.CountryISOCode2 = "US";
            lCountry.CountryISOCode3 = "USA";
            lCountry.CountryPhoneCode = "1";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Uruguay";
            lCountry.CountryISOCode2 = "UY";
            lCountry.CountryISOCode3 = "URY";
            lCountry.CountryPhoneCode = "598";
            Add(lCountry);

            lCountry = new TCountryInfo();
            // Placed after Uruguay because the ordering ignores case. Under ordinal ordering, "US"
            // would sort before "Ur", so re-sorting with a different comparer changes this entry's
            // index from 227.
            lCountry.CountryName = "US Virgin Islands";
            lCountry.CountryISOCode2 = "VI";
            lCountry.CountryISOCode3 = "VIR";
            lCountry.CountryPhoneCode = "1";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Uzbekistan";
            lCountry.CountryISOCode2 = "UZ";
            lCountry.CountryISOCode3 = "UZB";
            lCountry.CountryPhoneCode = "998";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Vanuatu";
            lCountry.CountryISOCode2 = "VU";
            lCountry.CountryISOCode3 = "VUT";
            lCountry.CountryPhoneCode = "678";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Venezuela";
            lCountry.CountryISOCode2 = "VE";
            lCountry.CountryISOCode3 = "VEN";
            lCountry.CountryPhoneCode = "58";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Vietnam";
            lCountry.CountryISOCode2 = "VN";
            lCountry.CountryISOCode3 = "VNM";
            lCountry.CountryPhoneCode = "84";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Wallis and Futuna";
            lCountry.CountryISOCode2 = "WF";
            lCountry.CountryISOCode3 = "WLF";
            lCountry.CountryPhoneCode = "681";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Western Sahara";
            lCountry.CountryISOCode2 = "EH";
            lCountry.CountryISOCode3 = "ESH";
            // Index 233 and the third entry with an empty calling code.
            lCountry.CountryPhoneCode = "";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Yemen";
            lCountry.CountryISOCode2 = "YE";
            lCountry.CountryISOCode3 = "YEM";
            lCountry.CountryPhoneCode = "967";
            Add(lCountry);

            lCountry = new TCountryInfo();
            lCountry.CountryName = "Zambia";
            lCountry.CountryISOCode2 = "ZM";
            lCountry.CountryISOCode3 = "ZMB";
            lCountry.CountryPhoneCode = "260";
            Add(lCountry);

            // Zimbabwe is the last entry at index 236. Any entry added after this block would get
            // index 237 or higher and leave all earlier indexes unchanged.
            lCountry = new TCountryInfo();
            lCountry.CountryName = "Zimbabwe";
            lCountry.CountryISOCode2 = "ZW";
            lCountry.CountryISOCode3 = "ZWE";
            lCountry.CountryPhoneCode = "263";
            // After this final Add, Count is 237 and the collection is ready for GetCountryIdx.
            Add(lCountry);
        }

        /// <summary>
        /// Linear search for the position of the entry whose alpha-3 code equals the argument
        /// exactly, using ordinal, case-sensitive string equality. It visits all Count entries even
        /// after a hit, so its cost always grows with the list's length, and when several entries
        /// share a code the highest index wins. It returns -1 when nothing matches, which includes
        /// any call on an empty list.
        /// </summary>
        public int GetCountryIdx(string aCountryISOCode3)
        {
            // -1 is the not-found value. Callers must test for it before indexing, since this[-1]
            // on the collection throws ArgumentOutOfRangeException.
            int lRetval = -1;

            // Once populated, Count is 237, so i runs from 0 to 236. On a list that was never
            // populated or was just cleared, the body never runs and -1 is returned.
            for (int i = 0; i < Count; i++)
            {
                // base[i] is the Collection<T> indexer, which returns the element at position i.
                // String == compares content ordinally, so "USA" matches index 225 while "usa" or
                // " USA" match nothing. A null argument matches none of the populated entries,
                // because all their codes are non-null strings.
                if (base[i].CountryISOCode3 == aCountryISOCode3)
                {
                    // No break follows, so a later match overwrites an earlier one. For "" the
                    // scan sets lRetval to 76 at Gaza Strip, then to 110 at Kosovo, and returns
                    // 110.
                    lRetval = i;
                }
            }

            // The index describes the list as it is right now. After PopulateList or any insert or
            // remove it may refer to a different country, so keep the alpha-3 code rather than the
            // index when the value must outlast such changes.
            return lRetval;
        }
    }
}

/*
 * Stores a version as separate numbers and derives the text and numeric forms other code reads,
 * such as Version, which goes into the registry keys.
 */
namespace JALTENIX.App.Customization
{
    using System;

    public class TAppVersion
    {
        public TAppVersion() { }

        public string Str()
        {
            // A null DevStage prints as empty text, which leaves a trailing space before the line
            // break.
            return string.Format("Version : {0}.{1}.{2} ({3}) {4}" + Environment.NewLine, new object[] { this.Major, this.Minor, this.Build, this.PublicVersion, this.DevStage }); ;
        }

        public string DevStage { get; set; }

        public int Major { get; set; }

        public int Minor { get; set; }

        public int Build { get; set; }

        public int PublicVersion { get; set; }

        public int PublicVersionFull
        {
            get
            {
                // Joins PublicVersion with Build padded to four digits: 7 and 42 give "70042" and
                // then 70042. A result above int.MaxValue makes int.Parse throw OverflowException.
                return int.Parse(string.Format("{0}{1:0000}", this.PublicVersion, this.Build));
            }
        }

        public string Version
        {
            get
            {
                return string.Format("{0}.{1}", this.Major, this.Minor);
            }
        }

        public string VersionFull
        {
            get
            {
                // Build is padded to four digits, so 5, 0 and 42 give "5.0.0042".
                return string.Format("{0}.{1}.{2:0000}", this.Major, this.Minor, this.Build);
            }
        }

        /// <summary>
        /// Parsed with the invariant culture, so the dot is always read as the decimal
        /// separator.
        /// </summary>
        public double VersionNumber
        {
            get
            {
                // Minor is not padded, so minor 10 gives "5.10", which parses to 5.1 and ranks
                // below 5.9.
                return double.Parse(string.Format("{0}.{1}", this.Major, this.Minor), System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}

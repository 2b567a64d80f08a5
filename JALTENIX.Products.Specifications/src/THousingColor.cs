/*
 * Pairs a housing colour choice with a display name and a WPF brush for drawing it. Assigning
 * Color is the one path that keeps the three in step: the setter stores the enum value, then
 * SetDefaultName picks a resource string and SetDefaultBrush builds a fresh brush. Both
 * constructors go through that setter, so a new instance has a name and brush that match its
 * colour. Name and Brush stay publicly writable, but any later Color assignment overwrites them.
 */
using System.Windows.Media;
using JALTENIX.App.Localization;

namespace JALTENIX.Products.Specifications
{
    public class THousingColor
    {
        #region Properties

        /// <summary>
        /// Holds the string SetDefaultName last wrote, captured at that moment; a custom name set
        /// here lasts only until the next Color assignment, so assign Color first.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// _Color is stored before the helpers run, and both helpers read their argument, so
        /// assigning the same colour again still rebuilds Name and creates a new Brush instance.
        /// </summary>
        public THousingColorType Color
        {
            get { return _Color; }
            set
            {
                _Color = value;
                SetDefaultName(_Color);
                SetDefaultBrush(_Color);
            }
        }

        /// <summary>
        /// Callers may replace the brush, but the next Color assignment discards the replacement.
        /// For Gray and Tan it is one of WPF's shared predefined Brushes, which are frozen, so code
        /// that changes the brush in place must clone it first.
        /// </summary>
        public Brush Brush
        {
            get { return _Brush; }
            set { _Brush = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Delegates to the colour constructor with Beige, so this form ends up with the Beige name
        /// and the solid beige brush.
        /// </summary>
        public THousingColor() : this(THousingColorType.Beige)
        {

        }

        #endregion

        #region "Private Data"

        /// <summary>
        /// These initializers run before either constructor body, and the Color assignment there
        /// replaces both values at once.
        /// </summary>
        private THousingColorType _Color = THousingColorType.Beige;
        private Brush _Brush = Brushes.Beige;

        #endregion

        #region Constructors

        public THousingColor(THousingColorType aColor)
        {
            // Goes through the property rather than _Color so Name and Brush are filled in;
            // writing the field directly would leave Name null and Brush at the initializer's
            // value.
            Color = aColor;
        }

        #endregion
    
        #region Private Methods

        /// <summary>
        /// Set the default name for a color
        /// </summary>
        /// <param name="aColorType"></param>
        private void SetDefaultName(THousingColorType aColorType)
        {
            // Each listed enum value maps to its own resource string; Name keeps the string read
            // here and is not refreshed until Color is set again.
            switch (aColorType)
            {
                case THousingColorType.Beige:
                    Name = Resources.rsColorBeige;
                    break;

                case THousingColorType.Black:
                    Name = Resources.rsColorBlack;
                    break;

                case THousingColorType.Blue:
                    Name = Resources.rsColorBlue;
                    break;

                case THousingColorType.Brown:
                    Name = Resources.rsColorBrown;
                    break;

                case THousingColorType.Champagne:
                    Name = Resources.rsColorChampagne;
                    break;

                case THousingColorType.Charcoal:
                    Name = Resources.rsColorCharcoal;
                    break;

                case THousingColorType.Gray:
                    Name = Resources.rsColorGray;
                    break;

                case THousingColorType.LightBrown:
                    Name = Resources.rsColorLightBrown;
                    break;

                case THousingColorType.Mocha:
                    Name = Resources.rsColorMocha;
                    break;

                case THousingColorType.Red:
                    Name = Resources.rsColorRed;
                    break;

                case THousingColorType.Silver:
                    Name = Resources.rsColorSilver;
                    break;

                case THousingColorType.Tan:
                    Name = Resources.rsColorTan;
                    break;

                case THousingColorType.Titanium:
                    Name = Resources.rsColorTitanium;
                    break;

                // Any value not named above, such as a number cast to the enum, falls back to the
                // Beige name, matching the brush fallback in SetDefaultBrush.
                default:
                    Name = Resources.rsColorBeige;
                    break;
            }

        }

        /// <summary>
        /// Builds a new set of brushes on every call and assigns one to Brush, so each instance
        /// holds its own brush object except for Gray and Tan, which use shared library brushes.
        /// </summary>
        private void SetDefaultBrush(THousingColorType aColorType)
        {
            #region Local Brushes default

            SolidColorBrush colorbeige = new SolidColorBrush();
            SolidColorBrush colorbrown = new SolidColorBrush();
            SolidColorBrush colorlightbrown = new SolidColorBrush();
            SolidColorBrush colormocha = new SolidColorBrush();
            LinearGradientBrush colorchampagne = new LinearGradientBrush();
            LinearGradientBrush colorcharcoal = new LinearGradientBrush();
            LinearGradientBrush colorsilver = new LinearGradientBrush();
            LinearGradientBrush colortitanium = new LinearGradientBrush();
            LinearGradientBrush colorblack = new LinearGradientBrush();
            LinearGradientBrush colorBlue = new LinearGradientBrush();
            LinearGradientBrush colorRed = new LinearGradientBrush();

            
            // Alpha 255 makes every colour here fully opaque; Beige, Brown, LightBrown and Mocha
            // are single-colour brushes.
            colorbeige.Color = System.Windows.Media.Color.FromArgb(255, 251, 220, 199);
            colorbrown.Color = System.Windows.Media.Color.FromArgb(255, 99, 66, 66);
            colorlightbrown.Color = System.Windows.Media.Color.FromArgb(255, 165, 135, 135);
            colormocha.Color = System.Windows.Media.Color.FromArgb(255, 163, 122, 92);
            // Each gradient has two stops, offset 0.0 at the start and 1.0 at the end of its axis;
            // with LinearGradientBrush's default start and end points that axis runs diagonally
            // from the top-left to the bottom-right of the painted area.
            colorchampagne.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromArgb(255, 245, 245, 220), Offset =0.0});
            colorchampagne.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromArgb(255, 168, 168, 154), Offset = 1.0 });
            colorcharcoal.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromArgb(255, 130, 130, 130), Offset = 0.0 });
            colorcharcoal.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromArgb(255, 66, 61, 65), Offset = 1.0 });
            colorsilver.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromArgb(255, 255, 255, 255), Offset = 0.0 });
            colorsilver.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromArgb(255, 169, 177, 188), Offset = 1.0 });
            colortitanium.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromArgb(255, 255, 255, 255), Offset = 0.0 });
            colortitanium.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromArgb(255, 132, 128, 137), Offset = 1.0 });
            colorblack.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromArgb(255, 132, 128, 137), Offset = 0.0 });
            colorblack.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromArgb(255, 0, 0, 0), Offset = 1.0 });
            colorBlue.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromArgb(255,97, 183, 230), Offset = 0.0 });
            colorBlue.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromArgb(255, 32, 67, 157), Offset = 1.0 });
            colorRed.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromArgb(255, 255, 163, 176), Offset = 0.0 });
            colorRed.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromArgb(255, 167, 27, 56), Offset = 1.0 });

            #endregion

            switch (aColorType)
            {
                case THousingColorType.Beige:
                    Brush = colorbeige;
                    break;

                case THousingColorType.Black:
                    Brush = colorblack;
                    break;

                case THousingColorType.Blue:
                    Brush = colorBlue;
                    break;

                case THousingColorType.Brown:
                    Brush = colorbrown;
                    break;

                case THousingColorType.Champagne:
                    Brush = colorchampagne;
                    break;

                case THousingColorType.Charcoal:
                    Brush = colorcharcoal;
                    break;

                case THousingColorType.Gray:
                    Brush = Brushes.DarkGray;
                    break;

                case THousingColorType.LightBrown:
                    Brush = colorlightbrown;
                    break;

                case THousingColorType.Mocha:
                    Brush = colormocha;
                    break;

                case THousingColorType.Red:
                    Brush = colorRed;
                    break;

                case THousingColorType.Silver:
                    Brush = colorsilver;
                    break;

                case THousingColorType.Tan:
                    Brush = Brushes.Tan;
                    break;

                case THousingColorType.Titanium:
                    Brush = colortitanium;
                    break;
                
                // Unlisted values get the solid beige brush, consistent with the Beige name chosen
                // in SetDefaultName.
                default:
                    Brush = colorbeige;
                    break;
            }
        }


        #endregion
    }
}

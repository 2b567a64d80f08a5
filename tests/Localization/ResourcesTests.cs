/*
 * Checks the string table two ways: each format string, looked up by key and filled with numbered
 * placeholder arguments, must show every argument its callers pass, and no value in the
 * invariant-culture set may contain "Abbrev".
 */
using System.Collections;
using System.Globalization;
using System.Linq;
using JALTENIX.App.Localization;
using NUnit.Framework;

namespace Tests.Localization
{
    /// <summary>
    /// 035's string table as the parts use it.
    /// </summary>
    [TestFixture]
    public class ResourcesTests
    {
        [Test]
        public void FormattedStringsTakeTheirCallsArgumentsAndNoValueEchoesItsKey()
        {
            // Every rs* string the code passes to String.Format as the format, with the number of
            // arguments its calls pass (ucEnvironmentSelection joins rsMemoryXIsEmpty and
            // rsMemoryWasNotAutofitted into one format).
            var lFormatted = new[]
            {
                new { Keys = "rsDecreaseX", Args = 1 }, new { Keys = "rsDecreaseXinX", Args = 2 },
                new { Keys = "rsIncreaseX", Args = 1 }, new { Keys = "rsIncreaseXinX", Args = 2 },
                new { Keys = "rsEnableX", Args = 1 }, new { Keys = "rsDeleteMemoryX", Args = 1 },
                new { Keys = "rsInstrumentDoesNotSupportMoreMemoriesBecauseMemoryAccessTypeIsX", Args = 1 },
                new { Keys = "rsIsXInstrumentEquippedWithTelecoil", Args = 1 }, new { Keys = "rsLanguageCodeSelected", Args = 1 },
                new { Keys = "rsLinkInstrumentsAtMemoryX", Args = 1 }, new { Keys = "rsMemoryXIsEmpty rsMemoryWasNotAutofitted", Args = 1 },
                new { Keys = "rsMemoryXWasAutofittedWithXEnvironment", Args = 2 }, new { Keys = "rsNotAvailableAbbrev", Args = 0 },
                new { Keys = "rsReportWasSavedToX", Args = 1 }, new { Keys = "rsSetMemoryXinXSideToXEnvironmentAsWellQuestion", Args = 3 },
                new { Keys = "rsTrimmerXDirection", Args = 1 }, new { Keys = "rsUnableToConvertXToMaskingValue", Args = 1 },
                new { Keys = "rsUnableToConvertXToStimulusValue", Args = 1 }, new { Keys = "rsUnableToConvertXToValue", Args = 1 },
                new { Keys = "rsUseAdaptiveDirAutofit", Args = 4 },
            };
            // Assert.Multiple gathers every failing key in one run instead of stopping at the
            // first.
            Assert.Multiple(() =>
            {
                foreach (var lCall in lFormatted)
                {
                    // Keys joined by a space are looked up one by one and rejoined with a space,
                    // so "rsMemoryXIsEmpty rsMemoryWasNotAutofitted" is checked as the single
                    // format its caller builds.
                    string lFormat = string.Join(" ", lCall.Keys.Split(' ').Select(k => Resources.ResourceManager.GetString(k)));
                    object[] lArgs = Enumerable.Range(0, lCall.Args).Select(i => (object)("<arg" + i + ">")).ToArray();
                    // string.Format throws FormatException when the format refers to an index past
                    // the argument count, for example {1} with Args = 1, so a format that asks for
                    // too many arguments fails here.
                    string lText = string.Format(lFormat, lArgs);
                    // Each placeholder such as "<arg0>" must appear in the result, so a format
                    // that drops one of its arguments fails, with its keys as the message.
                    foreach (string lArg in lArgs)
                        StringAssert.Contains(lArg, lText, lCall.Keys);
                }

                foreach (DictionaryEntry lEntry in Resources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true))
                    StringAssert.DoesNotContain("Abbrev", (string)lEntry.Value, (string)lEntry.Key);
            });
        }
    }
}

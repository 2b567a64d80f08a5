using System;
using System.Linq;
using JALTENIX.App.Types;
using NUnit.Framework;

namespace Tests.Types
{
    /// <summary>
    /// The shared enums (030) whose values the code turns into text: one name a value, so
    /// ToString, stored names and lookups by text don't depend on the runtime.
    /// </summary>
    [TestFixture]
    public class EnumNameTests
    {
        [Test]
        public void EveryValueOfATextEnumHasOneName()
        {
            // TManufacturerID keeps its own duplicates; its values are never turned into text.
            var duplicates = typeof(TParamName).Assembly.GetTypes()
                .Where(t => t.IsEnum && t.IsPublic && t != typeof(TManufacturerID))
                .SelectMany(t => Enum.GetNames(t).GroupBy(n => Convert.ToInt64(Enum.Parse(t, n)))
                    .Where(g => g.Count() > 1).Select(g => t.Name + ": " + string.Join(", ", g)))
                .ToList();

            Assert.That(duplicates, Is.Empty);
            Assert.That(TCustomCompany.GarreNo.ToString(), Is.EqualTo("GarreNo"));
            Assert.That(TProductID.prod_IntuitionRIC6.ToString(), Is.EqualTo("prod_IntuitionRIC6"));
            Assert.That(TParamName.Matrix_gain.ToString(), Is.EqualTo("Matrix_gain"));
        }
    }
}

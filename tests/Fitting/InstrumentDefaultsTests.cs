/*
 * Checks TInstrumentDefaults against an Audion8 detected on the right ear through the registry
 * helper. SetUp detects the instrument and limits it to four memories, each test works on that
 * shared m_Instrument, and TearDown closes its programming interface. The first test fills every
 * memory with off-default values, runs CustomTestDefaults from memory 1, and then reads each
 * memory back. The second test pins the overall gain that GetOverallGain gives each of five
 * styles.
 */
using System.Linq;
using JALTENIX.App.Types;
using JALTENIX.Fitting.Defaults;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.Fitting
{
    /// <summary>
    /// TInstrumentDefaults (009) on a detected Audion8 over its stand-in.
    /// </summary>
    [TestFixture]
    public class InstrumentDefaultsTests
    {
        private THearingInstrument m_Instrument;

        [SetUp]
        public void DetectAudion8()
        {
            m_Instrument = Tests.Drivers.RegistryInstruments.Detected(TCircuitID.Audion8, TSide.Right);
            // Memories 0 to 3 are the regular ones, so with auto telecoil on, memory 4 is the
            // extra one the first test must reach.
            m_Instrument.Circuit.MaxMemories = 4;
        }

        [TearDown]
        public void CloseInterface()
        {
            // NUnit runs this after every test, failed ones too, so each detection in SetUp ends
            // with its interface closed.
            m_Instrument.Circuit.CloseProgInterface();
        }

        [Test]
        public void CustomTestDefaultsSetsEveryMemory()
        {
            // Auto telecoil on: its memory 4 lies just past the four regular ones and is set too.
            m_Instrument.Parameters[TParamName.AutoTelecoil].Value = 1;
            // The bound is 5, not MaxMemories, so the telecoil memory 4 is filled as well.
            for (ushort l_Memory = 0; l_Memory < 5; l_Memory++)
            {
                m_Instrument.Circuit.ChangeMemoryTo(l_Memory);
                // Ratio and EQ are lists of items, one per channel or band, so each item is set on
                // its own.
                m_Instrument.Parameters[TParamName.Ratio].ParameterItems.ToList().ForEach(a_Item => a_Item.Value = 5);
                m_Instrument.Parameters[TParamName.EQ].ParameterItems.ToList().ForEach(a_Item => a_Item.Value = 3);
                m_Instrument.Parameters[TParamName.Matrix_gain].Value = 30;
            }
            // Memory 1 is left active so the check after CustomTestDefaults can see whether the
            // active memory is kept.
            m_Instrument.Circuit.ChangeMemoryTo(1);

            TInstrumentDefaults l_Defaults = new TInstrumentDefaults();
            Assert.IsTrue(l_Defaults.CustomTestDefaults(m_Instrument));

            Assert.AreEqual(1, m_Instrument.ActiveMemory);
            for (ushort l_Memory = 0; l_Memory < 5; l_Memory++)
            {
                // Each memory is switched to before it is read, because Parameters shows only the
                // active memory.
                m_Instrument.Circuit.ChangeMemoryTo(l_Memory);
                // Linear compression, every equalizer six steps below its top, overall gain by style.
                Assert.That(m_Instrument.Parameters[TParamName.Ratio].ParameterItems.Select(a_Item => a_Item.DisplayValue), Is.All.EqualTo("1 : 1"), "memory {0}", l_Memory);
                Assert.That(m_Instrument.Parameters[TParamName.EQ].ParameterItems.Select(a_Item => (int)a_Item.Value), Is.All.EqualTo(14), "memory {0}", l_Memory);
                // The expected gain comes from the instrument's own style, so the test holds
                // whatever style detection reports.
                Assert.AreEqual(l_Defaults.GetOverallGain(m_Instrument.Style), m_Instrument.Parameters[TParamName.Matrix_gain].Value, "memory {0}", l_Memory);
            }
        }

        /// <summary>
        /// The expected values run 27, 35, 40 and 42 for RITE, BTE100, CIC and BodyWorn, and 0 for
        /// BTE.
        /// </summary>
        [Test]
        public void OverallGainIsBelowTheMaximumByStyle()
        {
            TInstrumentDefaults l_Defaults = new TInstrumentDefaults();
            l_Defaults.CustomTestDefaults(m_Instrument);

            // Matrix gain runs 0..47 on the Audion8.
            Assert.That(new[] { TInstrumentStyle.RITE, TInstrumentStyle.BTE100, TInstrumentStyle.CIC, TInstrumentStyle.BodyWorn, TInstrumentStyle.BTE }.Select(l_Defaults.GetOverallGain),
                        Is.EqualTo(new ushort[] { 27, 35, 40, 42, 0 }));
        }
    }
}

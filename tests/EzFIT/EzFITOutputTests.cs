using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FirebirdSql.Data.FirebirdClient;
using JALTENIX.App.Types;
using NUnit.Framework;

namespace Tests.EzFIT
{
    /// <summary>
    /// ezFIT as built: its code run from a copy of bin/ezFIT, with the copy's configuration
    /// (EzFITOutput), so it finds only what ezFIT's build puts there.
    /// </summary>
    [TestFixture]
    public class EzFITOutputTests
    {
        private AppDomain m_Domain;
        private EzFITOutput m_EzFIT;

        [OneTimeSetUp]
        public void Start()
        {
            m_EzFIT = EzFITOutput.Start(TestContext.CurrentContext.TestDirectory, out m_Domain);
        }

        [OneTimeTearDown]
        public void Stop()
        {
            EzFITOutput.Stop(m_Domain);
        }

        /// <summary>
        /// Every product of the list simulated on both ears finds its circuit's instrument, but for
        /// the two circuits whose driver class the code does not hold (README); connecting
        /// through the stored box finds the Audion8 stand-in chips.
        /// </summary>
        [Test]
        public void EachProductSimulatesAndTheInstrumentConnects()
        {
            Dictionary<TProductID, TCircuitID[]> lSimulated = m_EzFIT.SimulateEachProduct(TCustomCompany.Welnedor);

            Assert.That(lSimulated.Keys, Has.Member(TProductID.prod_Intuition8OTE));
            foreach (KeyValuePair<TProductID, TCircuitID[]> lProduct in lSimulated)
            {
                TCircuitID lCircuit = lProduct.Value[0];
                TCircuitID lExpected = (lCircuit == TCircuitID.Spin || lCircuit == TCircuitID.Essential) ? TCircuitID.Unknown : lCircuit;
                CollectionAssert.AreEqual(new[] { lExpected, lExpected }, lProduct.Value.Skip(1).ToArray(), lProduct.Key.ToString());
            }
            CollectionAssert.AreEqual(new[] { TCircuitID.Audion8, TCircuitID.Audion8 }, m_EzFIT.Connect());
        }

        /// <summary>
        /// Every driver library the registry names is beside the program with its dllmap and finds
        /// its chip, but for Voyageur, not in the code, and Spin and Essential, libraries
        /// without their driver class (README).
        /// </summary>
        [Test]
        public void EachRegistryDriverDetectsItsChip()
        {
            Dictionary<TCircuitID, string> lFailures = m_EzFIT.DetectEachRegistryCircuit();

            Assert.That(lFailures, Is.EquivalentTo(new Dictionary<TCircuitID, string>
            {
                { TCircuitID.Voyageur, "FileNotFoundException" },
                { TCircuitID.Spin, "ArgumentException" },
                { TCircuitID.Essential, "ArgumentException" },
            }));
        }

        /// <summary>
        /// A database location stored by the Options becomes, at ezFIT's start, the connection in its
        /// configuration, and the view models and the Options' test open it: the test database.
        /// Mono reads a configuration once per domain (its RefreshSection does not read the saved
        /// file again, as .NET's does), so here it is opened by ezFIT started once more.
        /// </summary>
        [Test]
        public void DatabaseLocationStoredByTheOptionsIsTheOneOpened()
        {
            m_EzFIT.StoreDatabaseLocation("localhost", "/var/lib/firebird/3.0/data");
            m_EzFIT.ApplyStoredDatabaseLocation();

            XElement lEntry = XDocument.Load(Path.Combine(m_Domain.BaseDirectory, "ezFIT.exe.config")).Root.Element("connectionStrings").Elements("add").Single(a_Entry => (string)a_Entry.Attribute("name") == "ezFIT5DB_localhost");
            Assert.That(new FbConnectionStringBuilder((string)lEntry.Attribute("connectionString")).Database, Is.EqualTo("/var/lib/firebird/3.0/data/ezfit5db.gdb"));
            AppDomain lDomain;
            EzFITOutput lStartedAgain = EzFITOutput.StartIn(m_Domain.BaseDirectory, out lDomain);
            try
            {
                lStartedAgain.ApplyStoredDatabaseLocation();
                Assert.That(lStartedAgain.OpenDatabase(), Is.True);
            }
            finally
            {
                AppDomain.Unload(lDomain);
            }
        }
    }
}

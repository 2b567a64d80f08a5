using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using JALTENIX.App.Customization;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Fitting;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Patient.PatientInfo;
using NUnit.Framework;

namespace Tests.ViewModels
{
    /// <summary>
    /// The fitting view model and its fitting module as the fitting screens drive them, with an
    /// Audion8 product simulated on both ears (the Audion8.dll stand-in).
    /// </summary>
    [TestFixture]
    public class FittingTests
    {
        private TFittingViewModel m_FittingVM;

        private static TFittingViewModel SimulatedFitting()
        {
            TFittingViewModel l_FittingVM = new TFittingViewModel(new TCompanyInfo(), new ObservableCollection<TAppPermissionType>());
            l_FittingVM.Fitting.SelectedProductIDLeft = TProductID.prod_Intuition8OTE;
            l_FittingVM.Fitting.SelectedProductIDRight = TProductID.prod_Intuition8OTE;
            l_FittingVM.cmdSimulateInstrument(false);
            return l_FittingVM;
        }

        private static TParameter MemoryParam(THearingInstrument anInstrument, ushort aMemory, TParamName aName)
        {
            return anInstrument.Circuit.GetParamMemory(aMemory)[aName];
        }

        [SetUp]
        public void Simulate()
        {
            m_FittingVM = SimulatedFitting();
        }

        [TearDown]
        public void Close()
        {
            m_FittingVM.cmdClose();
        }

        [Test]
        public void SimulatesLeftAndRightInstrument()
        {
            TFittingModule l_Fitting = m_FittingVM.Fitting;

            Assert.AreEqual(TInstrumentDetectedResults.Both, m_FittingVM.DetectedResults);
            Assert.IsTrue(m_FittingVM.IsControlAvailable);
            Assert.IsTrue(l_Fitting.IsSimulation);
            Assert.AreEqual(TCircuitID.Audion8, l_Fitting.InstrumentLeft.CircuitID);
            Assert.AreEqual(TSide.Right, l_Fitting.InstrumentRight.EarSide);
            Assert.AreEqual(TProductID.prod_Intuition8OTE, l_Fitting.DetectedProductIDs[(int)TSide.Right]);
            Assert.AreEqual("Intuition 8 OTE", m_FittingVM.GetProductSpecs(TSide.Right).Name);

            l_Fitting.ChartDataLeft.UpdateTargetCurves(l_Fitting.DetectedResults);
            l_Fitting.ChartDataLeft.UpdateResponseCurves();
            Assert.AreEqual(10, l_Fitting.ChartDataLeft.TargetAvg.Count);
            Assert.AreEqual(15, l_Fitting.ChartDataLeft.TargetAvgFreq15.Count);
            Assert.AreEqual(29, l_Fitting.ChartDataLeft.OutputResponse90Freq29.Count);
        }

        [Test]
        public void AutofitsAMemory()
        {
            TFittingModule l_Fitting = m_FittingVM.Fitting;
            l_Fitting.PrescriptionLeft.Type = TPrescriptionType.FIG6WelnedorV2;
            l_Fitting.CurrentFittingSession.AudiogramAC[(int)TSide.Left].StimulusUninterpolated = new int[] { 30, 35, 40, 45, 50, 55, 60, 65, 70, 70 };
            TParameter l_Before = MemoryParam(l_Fitting.InstrumentLeft, 1, TParamName.MatrixGain);
            int l_Notices = 0;
            l_Fitting.OnResponseCurveChange += (sender, e) => l_Notices++;

            m_FittingVM.SetAutofit(Resources.rsNormalWDRC, (ushort)TSide.Left, 1);
            m_FittingVM.cmdAutofitMemory(Resources.rsNormalWDRC, TSide.Left, 1, false);

            Assert.AreEqual(TAutofitEnvironment.NormalWDRC, l_Fitting.AutofitEnvironments[(int)TSide.Left][1]);
            Assert.AreEqual(0, l_Fitting.InstrumentLeft.ActiveMemory);
            Assert.AreEqual(1, l_Notices);
            Assert.AreNotEqual(l_Before.Value, MemoryParam(l_Fitting.InstrumentLeft, 1, TParamName.MatrixGain).Value);
        }

        [Test]
        public void CopiesAndSwapsMemories()
        {
            THearingInstrument l_Left = m_FittingVM.Fitting.InstrumentLeft, l_Right = m_FittingVM.Fitting.InstrumentRight;
            l_Left.ParametersMemory[TParamName.MatrixGain].Value = 21;
            l_Right.Circuit.ChangeMemoryTo(3);
            l_Right.ParametersMemory[TParamName.MatrixGain].Value = 7;

            Assert.IsTrue(l_Right.CopyMemorySettings(l_Left.ParametersMemoryObj, 0, 2));
            Assert.AreEqual(21, MemoryParam(l_Right, 2, TParamName.MatrixGain).Value);
            Assert.AreEqual(3, l_Right.ActiveMemory);

            Assert.IsTrue(l_Right.SwapMemoryParameters(2, 3));
            Assert.AreEqual(7, MemoryParam(l_Right, 2, TParamName.MatrixGain).Value);
            Assert.AreEqual(21, l_Right.ParametersMemory[TParamName.MatrixGain].Value);
        }

        [Test]
        public void ExportsTheCircuitSettings()
        {
            string l_FileName = Path.Combine(Path.GetTempPath(), "FittingTests-CircuitSettings.xml");
            m_FittingVM.Fitting.InstrumentRight.ParametersMemory[TParamName.MatrixGain].Value = 12;

            Assert.IsTrue(m_FittingVM.Fitting.ExportCircuitSettings(l_FileName));

            XElement l_Right = XDocument.Load(l_FileName).Root.Elements("Instrument").Single(a_Instrument => (string)a_Instrument.Attribute("Side") == "Right");
            XElement l_Gain = l_Right.Element("Memories").Elements("Memory").First().Elements("Parameter").Single(a_Param => (string)a_Param.Attribute("Name") == TParamName.MatrixGain.ToString());
            Assert.AreEqual("12", (string)l_Gain.Attribute("Value"));
        }

        [Test]
        public void GetsTheFittingRange()
        {
            int[][] l_Range = m_FittingVM.Fitting.GetFittingRange(TSide.Left);

            Assert.AreEqual(2, l_Range.Length);
            Assert.AreEqual(10, l_Range[1].Length);
            Assert.Less(l_Range[0][(int)TFreq10.Freq1000], l_Range[1][(int)TFreq10.Freq1000]);
            TParameter l_Gain = m_FittingVM.Fitting.InstrumentLeft.ParametersMemory[TParamName.MatrixGain];
            Assert.AreEqual(l_Gain.Max, l_Gain.Value);
        }

        [Test]
        public void SavesAndLoadsTheSessionWithThePatient()
        {
            TPatient l_Patient = new TPatient { LastName = "Fitted", FirstName = "Ann" };
            int l_PatientRecID = l_Patient.SaveToDatabase();
            THearingInstrument l_Left = m_FittingVM.Fitting.InstrumentLeft;
            l_Left.Circuit.ChangeMemoryTo(1);
            l_Left.ParametersMemory[TParamName.NoiseReductionEx].Value = 3;
            m_FittingVM.SetAutofit(Resources.rsMusic, (ushort)TSide.Left, 1);

            Assert.Greater(m_FittingVM.Fitting.SaveFittingSession(l_PatientRecID), 0);
            l_Left.ParametersMemory[TParamName.NoiseReductionEx].Value = 0;

            TFittingViewModel l_Loaded = new TFittingViewModel(new TCompanyInfo(), new ObservableCollection<TAppPermissionType>());
            Assert.IsTrue(l_Loaded.Fitting.LoadFittingSession(l_PatientRecID));
            l_Loaded.cmdSimulateInstrument(true);
            Assert.AreEqual(TInstrumentDetectedResults.Both, l_Loaded.DetectedResults);
            Assert.AreEqual(TAutofitEnvironment.Music, l_Loaded.Fitting.AutofitEnvironments[(int)TSide.Left][1]);
            Assert.AreEqual(3, MemoryParam(l_Loaded.Fitting.InstrumentLeft, 1, TParamName.NoiseReductionEx).Value);
            l_Loaded.cmdClose();
        }
    }
}

using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using JALTENIX.App.Customization;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Fitting;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Patient.PatientInfo;
using NUnit.Framework;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using Tests.Drivers;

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

        private static TFittingViewModel SimulatedFitting(TProductID aProduct = TProductID.prod_Intuition8OTE)
        {
            TFittingViewModel l_FittingVM = new TFittingViewModel(new TCompanyInfo(), new ObservableCollection<TAppPermissionType>());
            l_FittingVM.Fitting.SelectedProductIDLeft = aProduct;
            l_FittingVM.Fitting.SelectedProductIDRight = aProduct;
            l_FittingVM.cmdSimulateInstrument(false);
            return l_FittingVM;
        }

        /// <summary>
        /// The DataContext path TBindingTools.GetInstrumentParamBinding builds for a control bound
        /// to parameter aName of the given list type (ParamProperty "", so it ends in a dot).
        /// </summary>
        private static string ParamPath(TParamType aType, string aName, TSide aSide)
        {
            string l_List = aType == TParamType.Custom ? "ParametersCustom" : aType == TParamType.Config ? "ParametersConfig" : "ParametersMemory";
            return String.Format("Fitting.Instruments[{0}].{1}[{2}].", (int)aSide, l_List, aName);
        }

        /// <summary>
        /// What a WPF binding path resolves to from aSource, step by step: a property, then an
        /// array index or the string indexer in brackets.
        /// </summary>
        private static object Resolve(object aSource, string aPath)
        {
            foreach (string l_Step in aPath.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] l_Parts = l_Step.Split('[', ']');
                aSource = aSource.GetType().GetProperty(l_Parts[0]).GetValue(aSource);
                if (l_Parts.Length > 1 && aSource != null)
                    aSource = aSource is Array ? ((Array)aSource).GetValue(int.Parse(l_Parts[1]))
                        : aSource.GetType().GetProperty("Item", new[] { typeof(string) }).GetValue(aSource, new object[] { l_Parts[1] });
            }
            return aSource;
        }

        /// <summary>
        /// Writes aValue where a two-way binding of aPath writes it.
        /// </summary>
        private static void WriteThrough(object aSource, string aPath, object aValue)
        {
            int l_Last = aPath.LastIndexOf('.');
            object l_Owner = Resolve(aSource, aPath.Substring(0, l_Last));
            l_Owner.GetType().GetProperty(aPath.Substring(l_Last + 1)).SetValue(l_Owner, aValue);
        }

        /// <summary>
        /// ucFitting.ConnectInstrument: a new session, the stored programming box (a HiPro here),
        /// detection, and both ears unmuted.
        /// </summary>
        private static void Connect(TFittingViewModel aFittingVM)
        {
            aFittingVM.ResetFittingSession();
            aFittingVM.cmdSetProgrammer(TProgInterfaceType.HiPro);
            aFittingVM.cmdAutoDetectAndReadInstrument();
            aFittingVM.cmdMuteInstrument(TSide.Left, false);
            aFittingVM.cmdMuteInstrument(TSide.Right, false);
        }

        /// <summary>
        /// A side without an instrument as the screens read it (ucFitting's memory tabs, mute
        /// image and buttons, ucIndicators, ucReports' gates): an instrument object without circuit.
        /// </summary>
        private static void AssertNoInstrument(THearingInstrument anInstrument)
        {
            Assert.IsFalse(anInstrument.WasDetected);
            Assert.IsNull(anInstrument.Circuit);
            Assert.IsNull(anInstrument.Parameters);
            Assert.IsNull(anInstrument.ParametersMemory);
            Assert.AreEqual(0, anInstrument.ActiveMemory);
            Assert.IsFalse(anInstrument.IsMuted);
            Assert.AreEqual(TCircuitID.Unknown, anInstrument.CircuitID);
            Assert.AreEqual(TProductID.prod_Unknown, anInstrument.DetectedProductID);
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

        /// <summary>
        /// Every side holds an instrument: before anything is simulated, with one product simulated
        /// and with none, connected with one ear's chip missing and with none. The ear found
        /// stays programmable when the other ear fails (they share the library and the box).
        /// </summary>
        [Test]
        public void EachSideHoldsAnInstrumentWithOneOrNoInstrumentThere()
        {
            TFittingViewModel l_FittingVM = new TFittingViewModel(new TCompanyInfo(), new ObservableCollection<TAppPermissionType>());
            TFittingModule l_Fitting = l_FittingVM.Fitting;
            try
            {
                AssertNoInstrument(l_Fitting.InstrumentLeft);
                AssertNoInstrument(l_Fitting.InstrumentRight);

                l_Fitting.SelectedProductIDLeft = TProductID.prod_Intuition8OTE;
                l_FittingVM.cmdSimulateInstrument(false);
                Assert.AreEqual(TInstrumentDetectedResults.Left, l_FittingVM.DetectedResults);
                AssertNoInstrument(l_Fitting.InstrumentRight);
                l_Fitting.SelectedProductIDLeft = TProductID.prod_Unknown;
                l_FittingVM.cmdSimulateInstrument(false);
                Assert.IsFalse(l_FittingVM.IsControlAvailable);
                AssertNoInstrument(l_Fitting.InstrumentLeft);

                RegistryInstruments.SetAudion8Chip(TSide.Right, false);
                Connect(l_FittingVM);
                Assert.AreEqual(TInstrumentDetectedResults.Left, l_FittingVM.DetectedResults);
                AssertNoInstrument(l_Fitting.InstrumentRight);
                Assert.AreEqual(TCircuitErrors.None, l_Fitting.InstrumentLeft.Circuit.Save());

                RegistryInstruments.SetAudion8Chip(TSide.Left, false);
                Connect(l_FittingVM);
                Assert.AreEqual(TInstrumentDetectedResults.None, l_FittingVM.DetectedResults);
                AssertNoInstrument(l_Fitting.InstrumentLeft);
                AssertNoInstrument(l_Fitting.InstrumentRight);
            }
            finally
            {
                RegistryInstruments.SetAudion8Chip(TSide.Left, true);
                RegistryInstruments.SetAudion8Chip(TSide.Right, true);
                l_FittingVM.cmdClose();
            }
        }

        /// <summary>
        /// A simulated instrument is the product of the catalogue chosen (what ucReports' gates
        /// read), in the style of its chip's catalogue entry: one FIG6 has targets for.
        /// </summary>
        [Test]
        public void SimulatedInstrumentIsTheProductChosen()
        {
            TProductID[] l_Products = { TProductID.prod_Cue, TProductID.prod_Intuition4, TProductID.prod_Flx4, TProductID.prod_IntuitionRIC6, TProductID.prod_Octane12, TProductID.prod_Intuition8OTE };
            foreach (TProductID l_Product in l_Products)
            {
                TFittingViewModel l_FittingVM = SimulatedFitting(l_Product);
                TFittingModule l_Fitting = l_FittingVM.Fitting;
                l_Fitting.PrescriptionRight.Type = TPrescriptionType.FIG6WelnedorV2;
                l_Fitting.CurrentFittingSession.AudiogramAC[(int)TSide.Right].StimulusUninterpolated = new int[] { 30, 35, 40, 45, 50, 55, 60, 65, 70, 70 };
                l_Fitting.ChartDataRight.UpdateTargetCurves(l_Fitting.DetectedResults);

                Assert.AreEqual(l_Product, l_Fitting.InstrumentRight.DetectedProductID);
                Assert.Greater(l_Fitting.ChartDataRight.TargetAvg[(int)TFreq10.Freq1000].Y, 0, "{0} in style {1}", (int)l_Product, l_Fitting.InstrumentRight.Style);
                l_FittingVM.cmdClose();
            }
        }

        [Test]
        public void AutofitsAMemory()
        {
            TFittingModule l_Fitting = m_FittingVM.Fitting;
            l_Fitting.PrescriptionLeft.Type = TPrescriptionType.FIG6WelnedorV2;
            l_Fitting.CurrentFittingSession.AudiogramAC[(int)TSide.Left].StimulusUninterpolated = new int[] { 30, 35, 40, 45, 50, 55, 60, 65, 70, 70 };
            // The compression ratios follow the audiogram alone, whatever earlier tests left on the chip.
            foreach (TParameter l_Item in MemoryParam(l_Fitting.InstrumentLeft, 1, TParamName.Ratio).ParameterItems)
                l_Item.Value = 0;
            int l_Notices = 0;
            l_Fitting.OnResponseCurveChange += (sender, e) => l_Notices++;

            m_FittingVM.SetAutofit(Resources.rsNormalWDRC, (ushort)TSide.Left, 1);
            m_FittingVM.cmdAutofitMemory(Resources.rsNormalWDRC, TSide.Left, 1, false);

            Assert.AreEqual(TAutofitEnvironment.NormalWDRC, l_Fitting.AutofitEnvironments[(int)TSide.Left][1]);
            Assert.AreEqual(0, l_Fitting.InstrumentLeft.ActiveMemory);
            Assert.AreEqual(1, l_Notices);
            Assert.That(MemoryParam(l_Fitting.InstrumentLeft, 1, TParamName.Ratio).ParameterItems.Select(a_Item => (int)a_Item.Value), Has.Some.GreaterThan(0));
        }

        [Test]
        public void CopiesAndSwapsMemories()
        {
            THearingInstrument l_Left = m_FittingVM.Fitting.InstrumentLeft, l_Right = m_FittingVM.Fitting.InstrumentRight;
            l_Left.ParametersMemory[TParamName.Matrix_gain].Value = 21;
            l_Right.Circuit.ChangeMemoryTo(3);
            l_Right.ParametersMemory[TParamName.Matrix_gain].Value = 7;

            Assert.IsTrue(l_Right.CopyMemorySettings(l_Left.ParametersMemoryObj, 0, 2));
            Assert.AreEqual(21, MemoryParam(l_Right, 2, TParamName.Matrix_gain).Value);
            Assert.AreEqual(3, l_Right.ActiveMemory);

            Assert.IsTrue(l_Right.SwapMemoryParameters(2, 3));
            Assert.AreEqual(7, MemoryParam(l_Right, 2, TParamName.Matrix_gain).Value);
            Assert.AreEqual(21, l_Right.ParametersMemory[TParamName.Matrix_gain].Value);
        }

        /// <summary>
        /// ucMemoryCopy and ucEnvironmentSelection on an Audion4 product: a memory copied, then
        /// swapped, keeps its input (the microphone stays the microphone), and a slider moved
        /// after the copy still redraws the ear's response curve.
        /// </summary>
        [Test]
        public void CopyAndSwapOnAnAudion4ProductKeepTheInputAndRedraw()
        {
            TFittingViewModel l_FittingVM = SimulatedFitting(TProductID.prod_Cue);
            THearingInstrument l_Left = l_FittingVM.Fitting.InstrumentLeft;
            int l_Redraws = 0;
            l_FittingVM.Fitting.OnResponseCurveChange += (sender, e) => { if (e.EarSideArgs == TProgInterfaceSide.Left) l_Redraws++; };
            l_Left.ParametersMemory[TParamName.Input_mux].SetParamValueByDisplay(Resources.rsMicrophoneAbbrev);
            string l_Memory2 = MemoryParam(l_Left, 2, TParamName.Input_mux).DisplayValue;

            Assert.IsTrue(l_Left.CopyMemorySettings(l_Left.ParametersMemoryObj, 0, 1));
            Assert.AreEqual(Resources.rsMicrophoneAbbrev, MemoryParam(l_Left, 1, TParamName.Input_mux).DisplayValue);
            Assert.IsTrue(l_Left.SwapMemoryParameters(1, 2));
            Assert.AreEqual(Resources.rsMicrophoneAbbrev, MemoryParam(l_Left, 2, TParamName.Input_mux).DisplayValue);
            Assert.AreEqual(l_Memory2, MemoryParam(l_Left, 1, TParamName.Input_mux).DisplayValue);

            l_Redraws = 0;
            l_Left.ParametersMemory[TParamName.Matrix_gain].IncrementBy(1);
            Assert.AreEqual(1, l_Redraws);
            l_FittingVM.cmdClose();
        }

        /// <summary>
        /// ucFactorySettings' default button on an Intuition 4 (Audion4, which lists its
        /// configuration parameter TimeConstants among the memory parameters): the time constant
        /// goes to the configuration block, the memory's MPO stays in range, and ucMemoryCopy's
        /// copy afterwards is exact.
        /// </summary>
        [Test]
        public void DefaultsOnAnIntuition4StoreTheTimeConstantAndCopyExactly()
        {
            TFittingViewModel l_FittingVM = SimulatedFitting(TProductID.prod_Intuition4);
            THearingInstrument l_Left = l_FittingVM.Fitting.InstrumentLeft;
            l_Left.ParametersConfig[TParamName.TimeConstants].Value = 0;

            l_Left.DefaultActiveMemory(l_Left.ParametersMemory, TInstrumentDefaultsType.None);
            Assert.IsTrue(l_Left.CopyMemorySettings(l_Left.ParametersMemoryObj, 0, 1));

            l_Left.Read(true, true);
            Assert.AreEqual(l_Left.ParametersConfig[TParamName.TimeConstants].TestDefaultValue, l_Left.ParametersConfig[TParamName.TimeConstants].Value);
            Assert.That(l_Left.Circuit.GetParamMemory(0).Where(a_Param => a_Param.Value > a_Param.Max || a_Param.Value != l_Left.Circuit.GetParamMemory(1)[a_Param.Name].Value).Select(a_Param => a_Param.Name), Is.Empty);
            l_FittingVM.cmdClose();
        }

        /// <summary>
        /// ucFitting's memory tabs on a simulated instrument: each memory selected draws its own
        /// response curve (memory 2, a copy of memory 1 with less gain, draws lower).
        /// </summary>
        [Test]
        public void EachMemoryOfASimulatedInstrumentDrawsItsOwnCurve()
        {
            THearingInstrument l_Right = m_FittingVM.Fitting.InstrumentRight;
            l_Right.ParametersMemory[TParamName.Matrix_gain].Value = 20;
            Assert.IsTrue(l_Right.CopyMemorySettings(l_Right.ParametersMemoryObj, 0, 1));
            m_FittingVM.cmdSelectMemory(1, TFittingSide.Right);
            l_Right.ParametersMemory[TParamName.Matrix_gain].Value = 10;

            double[] l_Responses = new double[2];
            for (ushort l_Memory = 0; l_Memory < 2; l_Memory++)
            {
                m_FittingVM.cmdSelectMemory(l_Memory, TFittingSide.Right);
                m_FittingVM.Fitting.ChartDataRight.UpdateResponseCurves();
                l_Responses[l_Memory] = ResponseAt1kHz(m_FittingVM.Fitting.ChartDataRight);
            }
            Assert.Greater(l_Responses[0], l_Responses[1]);
        }

        /// <summary>
        /// The memory tabs of two unlinked ears: the left ear on memory 2 (less gain than its
        /// memory 1) keeps drawing memory 2 after the right ear's tab selects memory 1.
        /// </summary>
        [Test]
        public void EachEarKeepsItsOwnMemoryWhenTheOtherEarsTabChanges()
        {
            TFittingModule l_Fitting = m_FittingVM.Fitting;
            THearingInstrument l_Left = l_Fitting.InstrumentLeft;
            l_Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Left;
            l_Left.ParametersMemory[TParamName.Matrix_gain].Value = 20;
            Assert.IsTrue(l_Left.CopyMemorySettings(l_Left.ParametersMemoryObj, 0, 1));
            m_FittingVM.cmdSelectMemory(1, TFittingSide.Left);
            l_Left.ParametersMemory[TParamName.Matrix_gain].Value = 12;
            l_Fitting.ChartDataLeft.UpdateResponseCurves();
            double l_Memory2 = ResponseAt1kHz(l_Fitting.ChartDataLeft);

            m_FittingVM.cmdSelectMemory(0, TFittingSide.Right);
            l_Fitting.ChartDataLeft.UpdateResponseCurves();
            Assert.AreEqual(l_Memory2, ResponseAt1kHz(l_Fitting.ChartDataLeft));
        }

        /// <summary>
        /// ucFitting.cbxProductStyle_SelectionChanged on a simulated Intuition RIC 6: the style
        /// chosen holds through the handler's Read, and the product stays the one simulated. On an
        /// Intuition 4 (Audion4), the RITE style names the tubing size the receiver length.
        /// </summary>
        [Test]
        public void StyleChosenForASimulatedProductHoldsThroughTheRead()
        {
            TFittingViewModel l_FittingVM = SimulatedFitting(TProductID.prod_IntuitionRIC6);
            THearingInstrument l_Right = l_FittingVM.Fitting.InstrumentRight;
            TParameter l_StyleID = l_Right.ParametersCustom["StyleID"];
            l_StyleID.Value = (ushort)l_StyleID.DisplayValues.IndexOf("ITCPolaris");

            l_Right.Read(true, true);
            Assert.AreEqual(TInstrumentStyle.ITCPolaris, l_Right.Style);
            Assert.AreEqual("ITCPolaris", l_Right.ParametersCustom["StyleID"].DisplayValue);
            Assert.AreEqual(TProductID.prod_IntuitionRIC6, l_Right.DetectedProductID);
            l_FittingVM.cmdClose();

            l_FittingVM = SimulatedFitting(TProductID.prod_Intuition4);
            l_Right = l_FittingVM.Fitting.InstrumentRight;
            l_StyleID = l_Right.ParametersCustom["StyleID"];
            l_StyleID.Value = (ushort)l_StyleID.DisplayValues.IndexOf("RITE P10_H");
            l_Right.Read(true, true);
            Assert.AreEqual(string.Format("{0} ({1})", Resources.rsLength, Resources.rsReceiver), l_Right.ParametersCustom[TParamName.TubingSize].DisplayName);
            l_FittingVM.cmdClose();
        }

        /// <summary>
        /// The factory settings' default button of the right ear (btnDefaultActiveMemRight, no
        /// "Shipping" in its name): ucFactorySettings.btnDefaultActiveMem_Click gives the right
        /// instrument's active memory the test values its driver stores; its other memories and
        /// the left ear keep theirs.
        /// </summary>
        [Test]
        public void DefaultButtonGivesTheActiveMemoryOfItsEarTheTestDefaults()
        {
            THearingInstrument[] l_HI = m_FittingVM.Fitting.Instruments;
            m_FittingVM.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Right;
            foreach (THearingInstrument l_Instrument in l_HI)
                l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 30;
            l_HI[(int)TSide.Right].Circuit.ChangeMemoryTo(1);
            l_HI[(int)TSide.Right].ParametersMemory[TParamName.Matrix_gain].Value = 30;
            l_HI[(int)TSide.Right].ParametersMemory[TParamName.BEQ06_gain].Value = 3;

            l_HI[(int)TSide.Right].DefaultActiveMemory(l_HI[(int)TSide.Right].ParametersMemory, TInstrumentDefaultsType.None);

            Assert.That(l_HI[(int)TSide.Right].ParametersMemory.Where(a_Param => a_Param.Value != a_Param.TestDefaultValue).Select(a_Param => a_Param.Name), Is.Empty);
            // On the Audion8: matrix gain 7 and the equalizers 17 of 20 (shipping 27 and 18).
            Assert.AreEqual(new[] { 7, 17 }, new[] { TParamName.Matrix_gain, TParamName.BEQ06_gain }.Select(a_Name => (int)l_HI[(int)TSide.Right].ParametersMemory[a_Name].Value));
            Assert.AreEqual(30, MemoryParam(l_HI[(int)TSide.Right], 0, TParamName.Matrix_gain).Value);
            Assert.AreEqual(30, l_HI[(int)TSide.Left].ParametersMemory[TParamName.Matrix_gain].Value);
        }

        /// <summary>
        /// The setup tab's "Export circuit settings" (btnCircuitParams): ucFitting.SelectScreen
        /// exports with no file name, to CircuitSettings.xml in the user's documents.
        /// </summary>
        [Test]
        public void ExportsTheCircuitSettings()
        {
            string l_FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "CircuitSettings.xml");
            File.Delete(l_FileName);
            m_FittingVM.Fitting.InstrumentRight.ParametersMemory[TParamName.Matrix_gain].Value = 12;

            Assert.IsTrue(m_FittingVM.Fitting.ExportCircuitSettings(""));

            XDocument l_Settings = XDocument.Load(l_FileName);
            File.Delete(l_FileName);
            XElement l_Right = l_Settings.Root.Elements("Instrument").Single(a_Instrument => (string)a_Instrument.Attribute("Side") == "Right");
            XElement l_Gain = l_Right.Element("Memories").Elements("Memory").First().Elements("Parameter").Single(a_Param => (string)a_Param.Attribute("Name") == TParamName.Matrix_gain.ToString());
            Assert.AreEqual("12", (string)l_Gain.Attribute("Value"));
        }

        [Test]
        public void GetsTheFittingRange()
        {
            int[][] l_Range = m_FittingVM.Fitting.GetFittingRange(TSide.Left);

            Assert.AreEqual(2, l_Range.Length);
            Assert.AreEqual(10, l_Range[1].Length);
            Assert.Less(l_Range[0][(int)TFreq10.Freq1000], l_Range[1][(int)TFreq10.Freq1000]);
            TParameter l_Gain = m_FittingVM.Fitting.InstrumentLeft.ParametersMemory[TParamName.Matrix_gain];
            Assert.AreEqual(l_Gain.Max, l_Gain.Value);
        }

        /// <summary>
        /// The main gain slider (ucFitting's sliderGain, bound to Matrix_gain in the memory
        /// parameters): a drag sets the right ear's value and its up button steps it once; the
        /// right response follows at 1 dB a step, the left ear keeps its gain.
        /// </summary>
        [Test]
        public void GainSliderMovesTheMatrixGainOfItsEar()
        {
            string l_Path = ParamPath(TParamType.Memory, "Matrix_gain", TSide.Right);
            THearingInstrument l_Right = m_FittingVM.Fitting.InstrumentRight, l_Left = m_FittingVM.Fitting.InstrumentLeft;
            m_FittingVM.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Right;
            ushort l_LeftGain = l_Left.ParametersMemory[TParamName.Matrix_gain].Value;

            WriteThrough(m_FittingVM, l_Path + "Value", (ushort)20);
            double l_Before = l_Right.GetFreqResponse((ushort)TCurves.Average, 1000, true, true);
            TParameter l_Gain = (TParameter)Resolve(m_FittingVM, l_Path);
            l_Gain.Value = (ushort)(l_Gain.Value + 1);

            Assert.AreEqual(21, l_Right.ParametersMemory[TParamName.Matrix_gain].Value);
            Assert.Greater(l_Right.GetFreqResponse((ushort)TCurves.Average, 1000, true, true), l_Before);
            Assert.AreEqual(l_LeftGain, l_Left.ParametersMemory[TParamName.Matrix_gain].Value);
        }

        /// <summary>
        /// The equalizer panel: a slider writes the path the panels bind (TBindingTools:
        /// Fitting.Instruments[side].ParametersMemory[BEQnn_gain].Value), and a group's + button
        /// steps each band once (ucEqualizersGain.AdjustEQGroup), on the left ear only while the
        /// ears are linked (the default): the right ear takes the same step from its own gains.
        /// ucFitting redraws the side's response curves on each notice.
        /// </summary>
        [Test]
        public void EqualizerGainsSetAndSteppedAsThePanelDoesMoveTheResponseCurve()
        {
            TFittingModule l_Fitting = m_FittingVM.Fitting;
            string[] l_Group2 = { "BEQ03_gain", "BEQ04_gain", "BEQ05_gain" };
            l_Fitting.OnResponseCurveChange += (sender, e) => { if (e.EarSideArgs == TProgInterfaceSide.Left) l_Fitting.ChartDataLeft.UpdateResponseCurves(); };
            foreach (string l_Name in l_Group2)
                l_Fitting.Instruments[(int)TSide.Left].ParametersMemory[l_Name].Value = 10;
            double l_Before = ResponseAt1kHz(l_Fitting.ChartDataLeft);
            THearingInstrument l_Right = l_Fitting.Instruments[(int)TSide.Right];
            foreach (string l_Name in l_Group2)
                l_Right.ParametersMemory[l_Name, false].Value = 14;

            // Only the last band of the group is written to the instrument's RAM at once.
            THearingInstrument l_Left = l_Fitting.Instruments[(int)TSide.Left];
            l_Left.WriteImmediately = TWriteImmediately.ToComputerMemory;
            for (int i = 0; i < l_Group2.Length; i++)
            {
                if (i == l_Group2.Length - 1)
                    l_Left.WriteImmediately = TWriteImmediately.ToInstrumentRAM;
                l_Left.ParametersMemory[l_Group2[i]].IncrementBy(1);
            }

            Assert.That(l_Group2.Select(a_Name => l_Left.ParametersMemory[a_Name].Value), Is.All.EqualTo(11));
            Assert.That(l_Group2.Select(a_Name => l_Right.ParametersMemory[a_Name].Value), Is.All.EqualTo(15));
            // The curve redrawn from the instrument's new response.
            Assert.Greater(ResponseAt1kHz(l_Fitting.ChartDataLeft), l_Before);

            // The left ear alone (ucFitting's left tab): the right ear keeps its gains.
            l_Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Left;
            l_Left.ParametersMemory[l_Group2[0]].IncrementBy(1);
            Assert.AreEqual(15, l_Right.ParametersMemory[l_Group2[0]].Value);
        }

        private static double ResponseAt1kHz(TFittingChartData aChartData)
        {
            return aChartData.InputResponseAvgFreq29.Single(a_Point => a_Point.X == TFittingChartData.FreqToChartValueX(TFreq29.Freq1000)).Y;
        }

        /// <summary>
        /// The right environment panel of ucEnvironmentManager (Side Right) on an Intuition 4
        /// (Audion4, four channels, compression ratios 1 : 1 to 4.0 : 1 in seven steps): four
        /// environments set there give the right instrument four memories (IsMaxMemCountChanged),
        /// and "fit selected" fits each for its own environment within the driver's ratio steps.
        /// The left ear keeps its memory and settings.
        /// </summary>
        [Test]
        public void RightPanelFitsEveryMemoryOfAnAudion4Product()
        {
            m_FittingVM.cmdClose();
            m_FittingVM = SimulatedFitting(TProductID.prod_Intuition4);
            TFittingModule l_Fitting = m_FittingVM.Fitting;
            TSide l_Side = TSide.Right;
            l_Fitting.PrescriptionRight.Type = TPrescriptionType.FIG6WelnedorV2;
            l_Fitting.CurrentFittingSession.AudiogramAC[(int)l_Side].StimulusUninterpolated = new int[] { 30, 35, 40, 45, 50, 55, 60, 65, 70, 70 };
            string[] l_Environments = { Resources.rsNormalWDRC, Resources.rsRestaurantParty, Resources.rsTelephone, Resources.rsMusic };
            string[] l_LeftBefore = l_Fitting.InstrumentLeft.ParametersMemory.Select(a_Param => a_Param.DisplayValue).ToArray();

            l_Fitting.Instruments[(int)l_Side].ParametersCustom["MaxMemories", true].Value = (ushort)l_Environments.Length;
            for (ushort l_Memory = 0; l_Memory < l_Fitting.Instruments[(int)l_Side].MaxMemories; l_Memory++)
            {
                m_FittingVM.SetAutofit(l_Environments[l_Memory], (ushort)l_Side, l_Memory);
                m_FittingVM.cmdAutofitMemory(l_Environments[l_Memory], l_Side, l_Memory, l_Memory == 2);
            }

            Assert.AreEqual(new[] { TAutofitEnvironment.NormalWDRC, TAutofitEnvironment.RestaurantParty, TAutofitEnvironment.TelephoneInductionLoop, TAutofitEnvironment.Music },
                            l_Fitting.AutofitEnvironments[(int)TSide.Right].Take(4));
            // The channels' averaged thresholds 38, 50, 60 and 68 dB take the ratios the 7-step
            // scale gives them; the telephone is linear and music at 2 : 1.
            string[][] l_Ratios = { new[] { "1.14 : 1", "1.33 : 1", "1.6 : 1", "2.0 : 1" }, new[] { "1.14 : 1", "1.33 : 1", "1.6 : 1", "2.0 : 1" },
                                    new[] { "1 : 1", "1 : 1", "1 : 1", "1 : 1" }, new[] { "2.0 : 1", "2.0 : 1", "2.0 : 1", "2.0 : 1" } };
            for (ushort l_Memory = 0; l_Memory < 4; l_Memory++)
                Assert.AreEqual(l_Ratios[l_Memory], MemoryParam(l_Fitting.InstrumentRight, l_Memory, TParamName.Ratio).ParameterItems.Select(a_Item => a_Item.DisplayValue), "memory {0}", l_Memory);
            Assert.AreEqual(new[] { 1, 2, 1, 0 }, Enumerable.Range(0, 4).Select(a_Memory => (int)MemoryParam(l_Fitting.InstrumentRight, (ushort)a_Memory, TParamName.Noise_Reduction).Value));
            Assert.AreEqual(Resources.rsTelecoil, MemoryParam(l_Fitting.InstrumentRight, 2, TParamName.Input_mux).DisplayValue);
            Assert.That(l_Fitting.AutofitEnvironments[(int)TSide.Left], Is.All.EqualTo(TAutofitEnvironment.Undefined));
            Assert.AreEqual(l_LeftBefore, l_Fitting.InstrumentLeft.ParametersMemory.Select(a_Param => a_Param.DisplayValue));
        }

        /// <summary>
        /// The indicator panel (ucIndicators) binds the tone settings in the configuration
        /// parameters; on an Intuition 4 a choice in the right ear's boxes and switches sets the
        /// right instrument's setting and leaves the left one's.
        /// </summary>
        [Test]
        public void IndicatorTonesAreSetOnTheirEar()
        {
            m_FittingVM.cmdClose();
            m_FittingVM = SimulatedFitting(TProductID.prod_Intuition4);
            string[] l_Names = { "Tone_Frequency", "Tone_Level", "Switch_Tone", "Low_Batt_Warning" };
            TParameterList l_LeftConfig = m_FittingVM.Fitting.InstrumentLeft.ParametersConfig;
            ushort[] l_LeftBefore = l_Names.Select(a_Name => l_LeftConfig[a_Name].Value).ToArray();

            foreach (string l_Name in l_Names)
            {
                TParameter l_Param = (TParameter)Resolve(m_FittingVM, ParamPath(TParamType.Config, l_Name, TSide.Right));
                l_Param.Value = l_Param.Max;
            }

            Assert.AreEqual(new[] { "2000", "105" }, new[] { "Tone_Frequency", "Tone_Level" }.Select(a_Name => m_FittingVM.Fitting.InstrumentRight.ParametersConfig[a_Name].DisplayValue));
            Assert.AreEqual(new[] { 1, 1 }, new[] { "Switch_Tone", "Low_Batt_Warning" }.Select(a_Name => (int)m_FittingVM.Fitting.InstrumentRight.ParametersConfig[a_Name].Value));
            Assert.AreEqual(l_LeftBefore, l_Names.Select(a_Name => l_LeftConfig[a_Name].Value));
        }

        /// <summary>
        /// A step of the solutions guide for the simulated product, applied and then undone on
        /// each ear as ucSolutionsGuide does with that ear active (its Left and Right step
        /// buttons), then on both (its Both buttons): the guide counts the step for the ear's active memory and moves each of its
        /// parameters on that ear's instrument by the step's size (DecrementBy/IncrementBy); undo
        /// moves them back.
        /// </summary>
        [Test]
        public void SolutionStepIsAppliedAndUndoneOnEachEar()
        {
            TFittingSolution l_Solution = m_FittingVM.FittingSolution;
            l_Solution.SelectedCategory = TFittingSolutionCategoryType.Feedback;
            l_Solution.IssueList.SolutionCategory = TFittingSolutionCategoryType.Feedback;
            l_Solution.SelectedIssueIndex = 0;
            TFittingSolutionAdjustment l_Row = l_Solution.SelectedIssue.Adjustments.First(a_Row => a_Row.ParamToAdjust.Any(a_Param => a_Param.ParamName == "BEQ06_gain"));
            TSide[] l_Sides = { TSide.Left, TSide.Right };
            THearingInstrument[] l_HI = m_FittingVM.Fitting.Instruments;
            m_FittingVM.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Right;
            foreach (THearingInstrument l_Instrument in l_HI)
                foreach (TSolutionParamToAdjust l_Param in l_Row.ParamToAdjust)
                    l_Instrument.ParametersMemory[l_Param.ParamName].Value = 10;
            double[] l_Before = l_HI.Select(a_HI => a_HI.GetFreqResponse((ushort)TCurves.Average, 3000, true, true)).ToArray();

            foreach (TSide l_Side in l_Sides)
            {
                m_FittingVM.Fitting.ActiveInstrumentSide = (l_Side == TSide.Left) ? TActiveInstrumentSide.Left : TActiveInstrumentSide.Right;
                Assert.IsTrue(l_Row.Apply(l_Side, l_HI[(int)l_Side].ActiveMemory));
                foreach (TSolutionParamToAdjust l_Param in l_Row.ParamToAdjust)
                    l_HI[(int)l_Side].ParametersMemory[l_Param.ParamName].DecrementBy(l_Param.ParamValue);
            }
            Assert.That(l_Sides.Select(a_Side => l_Row.TotalStepsApplied[(int)a_Side][l_HI[(int)a_Side].ActiveMemory]), Is.All.EqualTo(1));
            Assert.That(l_HI.SelectMany(a_HI => l_Row.ParamToAdjust.Select(a_Param => a_HI.ParametersMemory[a_Param.ParamName].Value)), Is.All.EqualTo(8));
            // Less gain at 3 kHz against the whistling, on each ear.
            Assert.That(l_HI.Select((a_HI, a_Index) => a_HI.GetFreqResponse((ushort)TCurves.Average, 3000, true, true) < l_Before[a_Index]), Is.All.True);

            foreach (TSide l_Side in l_Sides)
            {
                m_FittingVM.Fitting.ActiveInstrumentSide = (l_Side == TSide.Left) ? TActiveInstrumentSide.Left : TActiveInstrumentSide.Right;
                Assert.IsTrue(l_Row.Undo(l_Side, l_HI[(int)l_Side].ActiveMemory));
                foreach (TSolutionParamToAdjust l_Param in l_Row.ParamToAdjust)
                    l_HI[(int)l_Side].ParametersMemory[l_Param.ParamName].IncrementBy(l_Param.ParamValue);
            }
            Assert.That(l_HI.Select(a_HI => a_HI.GetFreqResponse((ushort)TCurves.Average, 3000, true, true)), Is.EqualTo(l_Before).Within(0.01));

            // The Both buttons (binaural, the ears linked): the step written on the left ear is made on the right one too.
            m_FittingVM.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Binaural;
            Assert.IsTrue(l_Row.Apply());
            foreach (TSolutionParamToAdjust l_Param in l_Row.ParamToAdjust)
                l_HI[(int)TSide.Left].ParametersMemory[l_Param.ParamName].DecrementBy(l_Param.ParamValue);
            Assert.That(l_HI.SelectMany(a_HI => l_Row.ParamToAdjust.Select(a_Param => a_HI.ParametersMemory[a_Param.ParamName].Value)), Is.All.EqualTo(8));
            Assert.IsTrue(l_Row.Undo());
            foreach (TSolutionParamToAdjust l_Param in l_Row.ParamToAdjust)
                l_HI[(int)TSide.Left].ParametersMemory[l_Param.ParamName].IncrementBy(l_Param.ParamValue);
            Assert.That(l_HI.SelectMany(a_HI => l_Row.ParamToAdjust.Select(a_Param => a_HI.ParametersMemory[a_Param.ParamName].Value)), Is.All.EqualTo(10));
        }

        /// <summary>
        /// Program (ucMain.btnSaveAndProg_Click) stores the session with the patient, with the
        /// notes typed in the finish tab's box (ucSaveFitting binds it to the session's notes);
        /// loading the session gives them back to the box and to the report.
        /// </summary>
        [Test]
        public void SavesAndLoadsTheSessionWithThePatient()
        {
            const string l_NotesPath = "Fitting.CurrentFittingSession.Notes";
            TPatient l_Patient = new TPatient { LastName = "Fitted", FirstName = "Ann" };
            int l_PatientRecID = l_Patient.SaveToDatabase();
            THearingInstrument l_Left = m_FittingVM.Fitting.InstrumentLeft;
            l_Left.Circuit.ChangeMemoryTo(1);
            l_Left.ParametersMemory[TParamName.Noise_Reduction].Value = 3;
            m_FittingVM.SetAutofit(Resources.rsMusic, (ushort)TSide.Left, 1);
            WriteThrough(m_FittingVM, l_NotesPath, "Whistles on the telephone; try the telecoil memory.");

            Assert.Greater(m_FittingVM.Fitting.SaveFittingSession(l_PatientRecID), 0);
            l_Left.ParametersMemory[TParamName.Noise_Reduction].Value = 0;

            TFittingViewModel l_Loaded = new TFittingViewModel(new TCompanyInfo(), new ObservableCollection<TAppPermissionType>());
            Assert.IsTrue(l_Loaded.Fitting.LoadFittingSession(l_PatientRecID));
            Assert.AreEqual("Whistles on the telephone; try the telecoil memory.", Resolve(l_Loaded, l_NotesPath));
            l_Loaded.cmdSimulateInstrument(true);
            Assert.AreEqual(TInstrumentDetectedResults.Both, l_Loaded.DetectedResults);
            Assert.AreEqual(TAutofitEnvironment.Music, l_Loaded.Fitting.AutofitEnvironments[(int)TSide.Left][1]);
            Assert.AreEqual(3, MemoryParam(l_Loaded.Fitting.InstrumentLeft, 1, TParamName.Noise_Reduction).Value);
            l_Loaded.cmdClose();
        }

        /// <summary>
        /// A press on the fitting chart away from the curve (TFittingChartViewModel's MouseDown,
        /// InsertScreenPointIntoSeries) adds a point there; the curve stays in frequency order.
        /// </summary>
        [Test]
        public void ChartPressBetweenTwoFrequenciesInsertsThePointBetweenThem()
        {
            PlotModel l_Chart = new PlotModel();
            l_Chart.Axes.Add(new LogarithmicAxis { Position = AxisPosition.Bottom, Minimum = 0.125, Maximum = 8 });
            l_Chart.Axes.Add(new LinearAxis { Position = AxisPosition.Left, Minimum = 0, Maximum = 80 });
            LineSeries l_Curve = new LineSeries();
            l_Curve.Points.AddRange(new[] { new DataPoint(0.25, 20), new DataPoint(0.5, 20), new DataPoint(1, 20), new DataPoint(2, 20), new DataPoint(4, 20) });
            l_Chart.Series.Add(l_Curve);
            SvgExporter.ExportToString(l_Chart, 600, 400, false);
            // 1.5 kHz, 40 dB: 20 dB above the segment from 1 to 2 kHz, which the hit test finds.
            ScreenPoint l_Press = l_Curve.Transform(new DataPoint(1.5, 40));
            OxyMouseDownEventArgs l_Args = new OxyMouseDownEventArgs { Position = l_Press, HitTestResult = new HitTestResult(l_Curve, l_Press, null, 2.5) };

            object l_Index = typeof(ezFIT.Fitting.Controls.TFittingChartViewModel).GetMethod("InsertScreenPointIntoSeries", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { l_Args, l_Curve });

            Assert.AreEqual(3, l_Index);
            Assert.That(l_Curve.Points.Select(a_Point => a_Point.X), Is.Ordered);
        }

        /// <summary>
        /// A press on an audiogram curve away from its points (TAudiogramViewModel's series
        /// MouseDown, InsertScreenPointIntoSeries) that snaps to a tested frequency, the first one
        /// too, gives that frequency's point the new level: one threshold a frequency.
        /// </summary>
        [Test]
        public void AudiogramCurvePressAtATestedFrequencySetsItsLevel()
        {
            ezFIT.Patient.TAudiogramViewModel l_Audiogram = new ezFIT.Patient.TAudiogramViewModel();
            LineSeries l_Curve = (LineSeries)l_Audiogram.AudiogramModel.Series[0];
            l_Curve.Points.AddRange(new[] { new DataPoint(0.5, 20), new DataPoint(1, 20), new DataPoint(2, 20), new DataPoint(4, 20) });
            SvgExporter.ExportToString(l_Audiogram.AudiogramModel, 600, 400, false);
            MethodInfo l_Insert = typeof(ezFIT.Patient.TAudiogramViewModel).GetMethod("InsertScreenPointIntoSeries", BindingFlags.NonPublic | BindingFlags.Static);

            // 40 dB at 1 kHz and at 0.5 kHz, 20 dB below their points, on the segment ending (starting) there.
            foreach (double[] l_Press in new[] { new[] { 1, 0.9, 1 }, new[] { 0.5, 0.1, 0 } })
            {
                ScreenPoint l_At = l_Curve.Transform(new DataPoint(l_Press[0], 40));
                OxyMouseDownEventArgs l_Args = new OxyMouseDownEventArgs { Position = l_At, HitTestResult = new HitTestResult(l_Curve, l_At, null, l_Press[1]) };
                Assert.AreEqual((int)l_Press[2], l_Insert.Invoke(null, new object[] { l_Args, l_Curve }));
            }

            Assert.That(l_Curve.Points.Select(a_Point => a_Point.X), Is.EqualTo(new[] { 0.5, 1, 2, 4 }));
            Assert.That(l_Curve.Points.Select(a_Point => a_Point.Y), Is.EqualTo(new[] { 40, 40, 20, 20 }));
        }

        /// <summary>
        /// A left press on the audiogram off its curves (TAudiogramViewModel's plot MouseDown)
        /// adds the point to the air conduction curve of the ear the chart shows (ucAudiogram sets
        /// Side); on a chart of both ears it names no ear and adds none, rather than one on each.
        /// </summary>
        [Test]
        public void AudiogramPressOffTheCurvesAddsToTheChartsEarOnly()
        {
            foreach (TAudiogramSide l_Side in new[] { TAudiogramSide.Left, TAudiogramSide.Right, TAudiogramSide.Both })
            {
                ezFIT.Patient.TAudiogramViewModel l_Audiogram = new ezFIT.Patient.TAudiogramViewModel { Side = l_Side };
                l_Audiogram.EnableAudiograms(l_Side);
                PlotModel l_Chart = l_Audiogram.AudiogramModel;
                SvgExporter.ExportToString(l_Chart, 600, 400, false);

                l_Chart.HandleMouseDown(l_Chart, new OxyMouseDownEventArgs { ChangedButton = OxyMouseButton.Left, Position = new ScreenPoint(l_Chart.Axes[0].Transform(1), l_Chart.Axes[1].Transform(40)) });

                Assert.AreEqual(l_Side == TAudiogramSide.Left ? 1 : 0, ((LineSeries)l_Chart.Series[0]).Points.Count, "left, " + l_Side);
                Assert.AreEqual(l_Side == TAudiogramSide.Right ? 1 : 0, ((LineSeries)l_Chart.Series[1]).Points.Count, "right, " + l_Side);
            }
        }
    }
}

using System.Collections.ObjectModel;
using JALTENIX.App.Customization;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Fitting;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.ViewModels
{
    /// <summary>
    /// Each product the catalogue can simulate, simulated on both ears as ucFitting.SimulateInstrument
    /// does, and read or set as the fitting screens do.
    /// </summary>
    [TestFixture]
    public class SimulatedProductTests
    {
        private TFittingViewModel m_FittingVM;

        private TFittingModule Simulated(TProductID aProductID)
        {
            m_FittingVM = new TFittingViewModel(new TCompanyInfo(), new ObservableCollection<TAppPermissionType>());
            m_FittingVM.Fitting.SelectedProductIDLeft = aProductID;
            m_FittingVM.Fitting.SelectedProductIDRight = aProductID;
            m_FittingVM.cmdSimulateInstrument(false);
            Assert.AreEqual(TInstrumentDetectedResults.Both, m_FittingVM.DetectedResults);
            return m_FittingVM.Fitting;
        }

        [TearDown]
        public void Close()
        {
            if (m_FittingVM != null)
                m_FittingVM.cmdClose();
            m_FittingVM = null;
        }

        /// <summary>
        /// The fitting method window's choice (ucFittingMethod.SaveFormSettings): the formula goes to
        /// both prescriptions and, through the custom parameter PrescriptionType, to both
        /// instruments, whose formula the window then shows.
        /// </summary>
        [Test]
        public void Intuition8OTETakesTheFittingMethod()
        {
            TFittingModule l_Fitting = Simulated(TProductID.prod_Intuition8OTE);
            Assert.IsNotEmpty(l_Fitting.InstrumentLeft.ParametersConfig);
            Assert.IsNotEmpty(l_Fitting.InstrumentLeft.ParametersCustom);
            TPrescriptionType l_Type = l_Fitting.InstrumentLeft.PrescriptionType == TPrescriptionType.NALNL1 ? TPrescriptionType.FIG6WelnedorV2 : TPrescriptionType.NALNL1;

            l_Fitting.PrescriptionLeft.Type = l_Type;
            l_Fitting.PrescriptionRight.Type = l_Type;
            l_Fitting.InstrumentLeft.ParametersCustom["PrescriptionType"].Value = (ushort)l_Type;
            l_Fitting.InstrumentRight.ParametersCustom["PrescriptionType"].Value = (ushort)l_Type;

            Assert.AreEqual(l_Type, l_Fitting.InstrumentLeft.PrescriptionType);
            Assert.AreEqual(l_Type, l_Fitting.InstrumentRight.PrescriptionType);
        }

        /// <summary>
        /// The style as ucFitting.LoadInstrumentStyles lists and selects it, ucInstrumentState and the
        /// report's style rows (ucReports) show it: the custom parameter StyleID, listing the
        /// circuit's styles.
        /// </summary>
        [TestCase(TProductID.prod_Intuition4)]
        [TestCase(TProductID.prod_IntuitionRIC6)]
        [TestCase(TProductID.prod_Intuition8OTE)]
        [TestCase(TProductID.prod_Octane12)]
        [TestCase(TProductID.prod_Flx4)]
        public void SimulatedProductShowsItsStyle(TProductID aProductID)
        {
            TFittingModule l_Fitting = Simulated(aProductID);

            foreach (THearingInstrument l_Instrument in l_Fitting.Instruments)
            {
                TParameter l_Style = l_Instrument.ParametersCustom["StyleID"];
                Assert.IsNotNull(l_Style);
                Assert.IsNotEmpty(l_Style.DisplayValues);
                Assert.AreSame(l_Style, l_Instrument.Parameters[TParamName.StyleID]);
            }
        }
    }
}

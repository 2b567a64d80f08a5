/*
 * Each test builds a TLib_ParameterData with three labels through NewParameter, whose OnChanging
 * handler adds to the shared m_Sent list and accepts or refuses the change. The tests then set
 * values and check range refusal, mapping of a position to a device code, refiltering, unfiltered
 * labels, refusal of a change and defaults applied through a TParameterList.
 */
using System;
using System.Collections.Generic;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.Instrument
{
    /// <summary>
    /// The rules a parameter applies when its value is set.
    /// </summary>
    [TestFixture]
    public class ParameterTests
    {
        /// <summary>
        /// Shared by every test; the SetUp clears it so each test sees only its own sends.
        /// </summary>
        private List<ushort> m_Sent = new List<ushort>();

        [SetUp]
        public void ClearSent()
        {
            m_Sent.Clear();
        }

        /// <summary>
        /// Three labels, for the device codes aCodes when given; OnChanging records the code it
        /// would send and answers with aAccept.
        /// </summary>
        private TLib_ParameterData NewParameter(List<ushort> aCodes, bool aAccept)
        {
            // rw_Min 0 with three labels allows positions 0 to 2; rw_DisplayValuesIndex, when not
            // null, gives the device code for each position.
            TLib_ParameterData l_Param = new TLib_ParameterData { rw_Name = "Test", rw_Min = 0, rw_DisplayValues = new List<string> { "a", "b", "c" }, rw_DisplayValuesIndex = aCodes };
            // Records sender.Value while the change is pending, which the filter test shows is the
            // device code, not the position.
            l_Param.OnChanging += (sender, e) => { m_Sent.Add(sender.Value); return aAccept; };
            return l_Param;
        }

        [Test]
        public void ValueOutsideTheRangeIsRefused()
        {
            TLib_ParameterData l_Param = NewParameter(null, true);

            // Position 3 is one past the last label; the setter throws before OnChanging, so
            // nothing is sent and the value stays 0.
            Assert.Throws<ArgumentException>(() => l_Param.Value = 3);
            Assert.AreEqual(0, l_Param.Value);
            Assert.IsEmpty(m_Sent);
        }

        [Test]
        public void FilterMapsThePositionToTheDeviceCode()
        {
            TLib_ParameterData l_Param = NewParameter(new List<ushort> { 0, 3, 7 }, true);

            l_Param.Value = 2;

            // Position 2 maps through { 0, 3, 7 } to code 7, which is what is sent, while Value
            // still reads back the position 2.
            Assert.AreEqual(new List<ushort> { 7 }, m_Sent);
            Assert.AreEqual(2, l_Param.Value);
            Assert.AreEqual("c", l_Param.DisplayValue);
            Assert.AreEqual(7, l_Param.FilterIndexValue);
        }

        [Test]
        public void RefilterKeepsTheSelectedDeviceCode()
        {
            TLib_ParameterData l_Param = NewParameter(new List<ushort> { 0, 3, 7 }, true);
            l_Param.Value = 2;

            // A second filter by device code, as a driver does on a style change.
            l_Param.FilterDisplayValues(new List<string> { "b", "c" }, new List<ushort> { 3, 7 }, true);

            // After filtering down to { 3, 7 }, code 7 stays selected, so the label is still "c".
            Assert.AreEqual("c", l_Param.DisplayValue);
            Assert.AreEqual(7, l_Param.FilterIndexValue);
        }

        [Test]
        public void UnfilteredLabelsCanBeShownAndTakenBackWithoutCodes()
        {
            TLib_ParameterData l_Param = NewParameter(null, true);
            // Four unfiltered labels against three filtered ones; switching back restores the
            // filtered list and keeps position 2 as "c", with no device codes involved.
            l_Param.rw_DisplayValuesUnfiltered = new List<string> { "a", "b", "c", "d" };
            l_Param.Value = 2;

            l_Param.UseUnfilteredDisplayValues = true;
            Assert.AreEqual(4, l_Param.DisplayValues.Count);
            l_Param.UseUnfilteredDisplayValues = false;

            Assert.AreEqual(new[] { "a", "b", "c" }, l_Param.DisplayValues);
            Assert.AreEqual("c", l_Param.DisplayValue);
        }

        [Test]
        public void RefusedChangeKeepsTheValue()
        {
            TLib_ParameterData l_Param = NewParameter(null, false);
            bool l_Changed = false;
            l_Param.OnChanged += (sender, e) => l_Changed = true;

            // The refusal is shown in the connection error message box, which throws where there is
            // no display.
            TypeInitializationException l_Shown = Assert.Throws<TypeInitializationException>(() => l_Param.Value = 1);

            // The stack trace confirms the exception comes from the message box showing the
            // refusal and not from the parameter itself.
            StringAssert.Contains("MessageBox.Show", l_Shown.StackTrace);
            // With no codes the position 1 itself is sent; refused, the value stays 0 and
            // OnChanged is never raised.
            Assert.AreEqual(new List<ushort> { 1 }, m_Sent);
            Assert.AreEqual(0, l_Param.Value);
            Assert.IsFalse(l_Changed);
        }

        [Test]
        public void SetDefaultSetsManufacturingParametersOnly()
        {
            TLib_ParameterData l_Manufacturing = NewParameter(null, true);
            // Only this parameter has the Manufacturing permission; the second keeps its default
            // permission and its shipping default of 2 is not applied.
            l_Manufacturing.rw_Permission = TParamPermissions.Manufacturing;
            l_Manufacturing.rw_ShippingDefaultValue = 2;
            l_Manufacturing.rw_DefaultValue = 1;
            TLib_ParameterData l_ReadOnly = NewParameter(null, true);
            l_ReadOnly.rw_ShippingDefaultValue = 2;
            TParameterList l_List = new TParameterList { l_Manufacturing, l_ReadOnly };
            TParameter l_Last = null;
            l_List.OnAfterDefault += a_Last => l_Last = a_Last;

            l_List.SetDefault(TInstrumentDefaultsType.Shipping);
            Assert.AreEqual(2, l_Manufacturing.Value);
            Assert.AreEqual(0, l_ReadOnly.Value);
            // OnAfterDefault receives the manufacturing parameter, the one whose value was set.
            Assert.AreSame(l_Manufacturing, l_Last);

            // The Test defaults take rw_DefaultValue here, so the value becomes 1.
            l_List.SetDefault(TInstrumentDefaultsType.Test);
            Assert.AreEqual(1, l_Manufacturing.Value);
        }
    }
}

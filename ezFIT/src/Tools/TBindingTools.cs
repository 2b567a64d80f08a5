/*
 * Builds WPF Binding objects whose paths point into a fitting view model's two hearing
 * instruments, and attaches them to left and right pairs of controls. The
 * GetInstrumentParamBinding and GetCircuitParamBinding overloads build a path string that starts
 * with Fitting.Instruments[side]. The BindControl overloads call those builders once per side,
 * reading Fitting.DetectedResults to decide whether the left control (side 0), the right control
 * (side 1) or both get a binding. BindControlForSimulation and BindControlToLocalData set a fixed
 * Source object instead, so those controls show supplied data rather than instrument state.
 * GetInstrumentParam reads a Min, Max or Value from the same parameter collections without any
 * binding.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml.Serialization;

using JALTENIX.App.Types;
using JALTENIX.Fitting;
using JALTENIX.App.ViewModel;
using JALTENIX.Instrument.Circuit;

using ezFIT.Fitting.Controls;
using ezFIT.Tools.Controls;
using System.Windows;
using System.Collections.ObjectModel;

namespace ezFIT.Tools
{
    /// <summary>
    /// Holds no fields and only static methods, so each call depends only on its arguments, the
    /// view model passed in and the controls it touches.
    /// </summary>
    public static class TBindingTools
    {
        /// <summary>
        /// Picks the parameter collection from ParamType and builds the path
        /// Fitting.Instruments[Side].&lt;collection&gt;[ParamName].ParamProperty. For example,
        /// ParamName "Gain", ParamType Memory, property "Value" and Side 1 give
        /// Fitting.Instruments[1].ParametersMemory[Gain].Value. The binding has no Source, so it
        /// resolves against whatever DataContext the target element sees.
        /// </summary>
        public static Binding GetInstrumentParamBinding(string ParamName, TParamType ParamType = TParamType.Memory,
            string ParamProperty = "Value", int Side = 0, BindingMode BindMode = BindingMode.TwoWay)
        {
            Binding aBinding = null;
            // Any ParamType other than Custom or Config, including an undefined enum value,
            // reaches the default label and targets ParametersMemory. Config being written after
            // default does not matter, because C# matches case labels by value, not by order.
            switch (ParamType)
            {
                case TParamType.Custom:
                    aBinding = new Binding(String.Format("Fitting.Instruments[{0}].ParametersCustom[{1}].{2}", Side, ParamName, ParamProperty));
                    break;
                case TParamType.Memory:
                default:
                    aBinding = new Binding(String.Format("Fitting.Instruments[{0}].ParametersMemory[{1}].{2}", Side, ParamName, ParamProperty));
                    break;
                case TParamType.Config:
                    aBinding = new Binding(String.Format("Fitting.Instruments[{0}].ParametersConfig[{1}].{2}", Side, ParamName, ParamProperty));
                    break;
            }
            // Mode is set once after the switch, so every collection gets the same mode. With the
            // TwoWay default, a change in the control is written back into the parameter property.
            aBinding.Mode = BindMode;
            return aBinding;
        }

        /// <summary>
        /// Binds to a member of the instrument object itself, Fitting.Instruments[Side].ParamName,
        /// and skips the parameter collections. A call such as GetInstrumentParamBinding(name, 0)
        /// resolves here and not to the TParamType overload: for the int parameter the 0 is an
        /// identity match, while for the enum it needs the literal-zero conversion, which ranks
        /// lower.
        /// </summary>
        public static Binding GetInstrumentParamBinding(string ParamName, 
            int Side = 0, BindingMode BindMode = BindingMode.TwoWay)
        {
            Binding aBinding = new Binding(String.Format("Fitting.Instruments[{0}].{1}", Side, ParamName));
            aBinding.Mode = BindMode;
            return aBinding;
        }

        /// <summary>
        /// Like the previous overload, but appends ParamProperty, which gives
        /// Fitting.Instruments[Side].ParamName.ParamProperty. A call passing only ParamName fits
        /// this overload and the two above equally well on defaults, and the compiler rejects it as
        /// ambiguous. Callers therefore pass enough arguments to pick one.
        /// </summary>
        public static Binding GetInstrumentParamBinding(string ParamName, string ParamProperty = "Value",
            int Side = 0, BindingMode BindMode = BindingMode.TwoWay)
        {
            Binding aBinding = new Binding(String.Format("Fitting.Instruments[{0}].{1}.{2}", Side, ParamName, ParamProperty));
            aBinding.Mode = BindMode;
            return aBinding;
        }

        /// <summary>
        /// Targets the instrument's Circuit object. For example, Side 0 and a member named Gain
        /// give Fitting.Instruments[0].Circuit.Gain. The binding has no Source and resolves against
        /// the target's DataContext.
        /// </summary>
        public static Binding GetCircuitParamBinding(string ParamName,
            int Side = 0, BindingMode BindMode = BindingMode.TwoWay)
        {
            Binding aBinding = new Binding(String.Format("Fitting.Instruments[{0}].Circuit.{1}", Side, ParamName));
            aBinding.Mode = BindMode;
            return aBinding;
        }

        /// <summary>
        /// Appends ParamProperty, "Value" by default, after the circuit member, as in
        /// Fitting.Instruments[1].Circuit.Gain.Value for Side 1.
        /// </summary>
        public static Binding GetCircuitParamBinding(string ParamName, string ParamProperty = "Value",
            int Side = 0, BindingMode BindMode = BindingMode.TwoWay)
        {
            Binding aBinding = new Binding(String.Format("Fitting.Instruments[{0}].Circuit.{1}.{2}", Side, ParamName, ParamProperty));
            aBinding.Mode = BindMode;
            return aBinding;
        }

        /// <summary>
        /// Gives both combo boxes of the binaural control the same collection as their DataContext.
        /// The OneWay binding has the collection as its Source and no path, so the DataContext
        /// becomes the collection object itself. DetectedResults is not read, so both sides are
        /// bound whichever instruments are present.
        /// </summary>
        static public void BindControlForSimulation(ucBinauralComboBox element,
            ObservableCollection<String> data)
        {
            Binding binding = new Binding();
            binding.Mode = BindingMode.OneWay;
            binding.Source = data;
            // One Binding object serves both targets; WPF creates a separate binding expression
            // for each SetBinding call, so the two sides do not interfere.
            element.cbxLeft.SetBinding(ComboBox.DataContextProperty, binding);
            element.cbxRight.SetBinding(ComboBox.DataContextProperty, binding);
        }

        /// <summary>
        /// Same pattern as the combo box overload, applied to the two list boxes of the binaural
        /// list control.
        /// </summary>
        static public void BindControlForSimulation(ucBinauralListBox element,
            ObservableCollection<String> data)
        {
            Binding binding = new Binding();
            binding.Mode = BindingMode.OneWay;
            binding.Source = data;
            element.lstLeft.SetBinding(ListBox.DataContextProperty, binding);
            element.lstRight.SetBinding(ListBox.DataContextProperty, binding);
        }

        /// <summary>
        /// Same pattern for two stand-alone combo boxes that are not wrapped in a binaural control.
        /// </summary>
        static public void BindControlForSimulation(ComboBox elementLeft, ComboBox elementRight,
            ObservableCollection<String> data)
        {
            Binding binding = new Binding();
            binding.Mode = BindingMode.OneWay;
            binding.Source = data;
            elementLeft.SetBinding(ComboBox.DataContextProperty, binding);
            elementRight.SetBinding(ComboBox.DataContextProperty, binding);
        }

        /// <summary>
        /// Same as the collection overload, but the shared DataContext is a single TSimulationData
        /// object.
        /// </summary>
        static public void BindControlForSimulation(ucBinauralComboBox element,
            TSimulationData data)
        {
            Binding binding = new Binding();
            binding.Mode = BindingMode.OneWay;
            binding.Source = data;
            element.cbxLeft.SetBinding(ComboBox.DataContextProperty, binding);
            element.cbxRight.SetBinding(ComboBox.DataContextProperty, binding);
        }

        /// <summary>
        /// Both list boxes receive the same TSimulationData object as their DataContext, whichever
        /// instruments are detected.
        /// </summary>
        static public void BindControlForSimulation(ucBinauralListBox element,
            TSimulationData data)
        {
            Binding binding = new Binding();
            binding.Mode = BindingMode.OneWay;
            binding.Source = data;
            element.lstLeft.SetBinding(ListBox.DataContextProperty, binding);
            element.lstRight.SetBinding(ListBox.DataContextProperty, binding);
        }

        /// <summary>
        /// Unlike the single-source overloads, each list gets its own Binding and its own Source,
        /// so the left and right sides can show different simulation data.
        /// </summary>
        static public void BindControlForSimulation(ucBinauralListBox element,
        TSimulationData dataLeft,
        TSimulationData dataRight)
        {
            Binding bindingLeft = new Binding();
            bindingLeft.Mode = BindingMode.OneWay;
            bindingLeft.Source = dataLeft;
            element.lstLeft.SetBinding(ListBox.DataContextProperty, bindingLeft);
            Binding bindingRight = new Binding();
            bindingRight.Mode = BindingMode.OneWay;
            bindingRight.Source = dataRight;
            element.lstRight.SetBinding(ListBox.DataContextProperty, bindingRight);
        }

        /// <summary>
        /// Two separate combo boxes share one TSimulationData object through one OneWay binding.
        /// </summary>
        static public void BindControlForSimulation(ComboBox elementLeft, ComboBox elementRight,
            TSimulationData data)
        {
            Binding binding = new Binding();
            binding.Mode = BindingMode.OneWay;
            binding.Source = data;
            elementLeft.SetBinding(ComboBox.DataContextProperty, binding);
            elementRight.SetBinding(ComboBox.DataContextProperty, binding);
        }

        /// <summary>
        /// Only the DataContext of the spinner's two text boxes is set; their Text property is not
        /// bound by this method.
        /// </summary>
        static public void BindControlForSimulation(ucBinauralParamSpinner element,
            TSimulationData data)
        {
            Binding binding = new Binding();
            binding.Mode = BindingMode.OneWay;
            binding.Source = data;
            element.txtLeft.SetBinding(TextBox.DataContextProperty, binding);
            element.txtRight.SetBinding(TextBox.DataContextProperty, binding);
        }

        /// <summary>
        /// For the extended spinner the targets are its combo boxes, cbxLeft and cbxRight, rather
        /// than text boxes.
        /// </summary>
        static public void BindControlForSimulation(ucBinauralParamSpinnerEx element,
            TSimulationData data)
        {
            Binding binding = new Binding();
            binding.Mode = BindingMode.OneWay;
            binding.Source = data;
            element.cbxLeft.SetBinding(ComboBox.DataContextProperty, binding);
            element.cbxRight.SetBinding(ComboBox.DataContextProperty, binding);
        }

        static public void BindControl(object aDataContext,
            ucBinauralEQSlider element, String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // The data context must be a TFittingViewModel: any other type throws
            // InvalidCastException, and a null context fails when .Fitting is read.
            // DetectedResults is cast to TInstrumentDetectedResults. Left binds side 0, Right
            // binds side 1, Both binds both, and any other value leaves the control unbound. Later
            // BindControl overloads follow the same rule.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                // An empty ParamProperty ends the path at the parameter entry rather than at one
                // of its members. The progress bar and the value label both receive this same
                // Binding instance as their DataContext.
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "", 0);
                element.prgbarEQLeft.SetBinding(ProgressBar.DataContextProperty, b01);
                element.lblValueLabelLeft.SetBinding(Label.DataContextProperty, b01);
                // The caption is taken from InstrumentLeft's memory parameter of that name. With
                // Both, the right-side block runs next and its DisplayName overwrites this one.
                element.Label = ((TFittingViewModel)aDataContext).Fitting.InstrumentLeft.ParametersMemory[ParamName].DisplayName;
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "", 1);
                element.prgbarEQRight.SetBinding(ProgressBar.DataContextProperty, b02);
                element.lblValueLabelRight.SetBinding(Label.DataContextProperty, b02);
                // This assignment runs last when both instruments are present, so its DisplayName
                // is the one that stays on the control.
                element.Label = ((TFittingViewModel)aDataContext).Fitting.InstrumentRight.ParametersMemory[ParamName].DisplayName;
            }
        }

        static public void BindControl(object aDataContext,
            ucBinauralSlider element, String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // Same side selection as the EQ slider overload. Each slider's DataContext is bound to
            // the parameter entry with the builder's TwoWay default.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "", 0);
                element.sliderLeft.SetBinding(Slider.DataContextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "", 1);
                element.sliderRight.SetBinding(Slider.DataContextProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
            ucBinauralComboBox element, String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // The combo boxes get the parameter entry as their DataContext, per detected side,
            // with the TwoWay default.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "", 0);
                element.cbxLeft.SetBinding(ComboBox.DataContextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "", 1);
                element.cbxRight.SetBinding(ComboBox.DataContextProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
        ucBinauralListBox element, String ParamName, TParamType ParamType = TParamType.Memory,
        BindingMode aBindingMode = BindingMode.OneWay)
        {
            // This is the only binaural-control overload here that lets the caller choose the
            // binding mode, and its default is OneWay rather than the builders' TwoWay.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "", 0, aBindingMode);
                element.lstLeft.SetBinding(ListBox.DataContextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "", 1, aBindingMode);
                element.lstRight.SetBinding(ListBox.DataContextProperty, b02);
            }
        }

        /// <summary>
        /// Sets the spinner's own DataContext to the view model and clears ParamName. It then
        /// points each detected side's text box at its own simulation object through an explicit
        /// Source.
        /// </summary>
        static public void BindControlToLocalData(object aDataContext,
            ucBinauralParamSpinner element, TSimulationData dataLeft, TSimulationData dataRight)
        {
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            element.DataContext = aDataContext;
            element.ParamName = "";
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding bindingLeft = new Binding();
                bindingLeft.Mode = BindingMode.OneWay;
                bindingLeft.Source = dataLeft;
                // The local binding on the text box's DataContext takes precedence over the value
                // the text box would otherwise inherit from the spinner.
                element.txtLeft.SetBinding(TextBox.DataContextProperty, bindingLeft);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding bindingRight = new Binding();
                bindingRight.Mode = BindingMode.OneWay;
                bindingRight.Source = dataRight;
                // Unlike BindControlForSimulation, a side that DetectedResults does not report
                // gets no binding.
                element.txtRight.SetBinding(TextBox.DataContextProperty, bindingRight);
            }
        }

        static public void BindControlToLocalData(object aDataContext,
            ucBinauralListBox element, TSimulationData dataLeft, TSimulationData dataRight)
        {
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            // The list control itself keeps the view model as its DataContext, while each list box
            // is given its side's simulation data.
            element.DataContext = aDataContext;
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding bindingLeft = new Binding();
                bindingLeft.Mode = BindingMode.OneWay;
                bindingLeft.Source = dataLeft;
                element.lstLeft.SetBinding(ListBox.DataContextProperty, bindingLeft);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding bindingRight = new Binding();
                bindingRight.Mode = BindingMode.OneWay;
                bindingRight.Source = dataRight;
                element.lstRight.SetBinding(ListBox.DataContextProperty, bindingRight);
            }
        }

        static public void BindControl(object aDataContext, ucBinauralParamSpinner element, String ParamName, TParamType ParamType = TParamType.Memory)
        {
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            // DataContext and ParamName are set on the spinner before any binding is made. Each
            // side's text box then gets the parameter entry from the chosen collection, OneWay.
            element.DataContext = aDataContext;
            element.ParamName = ParamName;
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "", 0, BindingMode.OneWay);
                element.txtLeft.SetBinding(TextBox.DataContextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "", 1, BindingMode.OneWay);
                element.txtRight.SetBinding(TextBox.DataContextProperty, b02);
            }
        }

        static public void BindControl(object aDataContext, ucBinauralParamSpinnerEx element, String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // Same steps as the plain spinner, but the bound children are the combo boxes cbxLeft
            // and cbxRight.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            element.DataContext = aDataContext;
            element.ParamName = ParamName;
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "", 0, BindingMode.OneWay);
                element.cbxLeft.SetBinding(ComboBox.DataContextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "", 1, BindingMode.OneWay);
                element.cbxRight.SetBinding(ComboBox.DataContextProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
            ucBinauralIPadSwitch element, String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // The left side omits Side and relies on its default of 0, while the right side passes
            // 1. The binding goes to each switch's inner chkboxMain DataContext with the TwoWay
            // default.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "");
                element.chkSwitchLeft.chkboxMain.SetBinding(CheckBox.DataContextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "", 1);
                element.chkSwitchRight.chkboxMain.SetBinding(CheckBox.DataContextProperty, b02);
            }
        }

        /// <summary>
        /// With four arguments this overload competes with the PropertyName overload that binds
        /// IsChecked. C# prefers the candidate that needs no default arguments, so callers reach
        /// this overload only by passing ParamType explicitly. The same rule sends four-argument
        /// TextBox, TextBlock and CheckBox pair calls to their overloads without ParamType.
        /// </summary>
        static public void BindControl(object aDataContext,
            ucIPadSwitch elementLeft, ucIPadSwitch elementRight,
            String ParamName, TParamType ParamType = TParamType.Memory)
        {
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "");
                elementLeft.chkboxMain.SetBinding(CheckBox.DataContextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "", 1);
                elementRight.chkboxMain.SetBinding(CheckBox.DataContextProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
            TextBox elementLeft, TextBox elementRight,
            String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // The view model cast and the side test follow the same rule as the other overloads.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                // Unlike most overloads, this one binds Text directly to the parameter's Value,
                // TwoWay. By WPF's TextBox default, an edit is written back to the instrument
                // parameter when the box loses focus.
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "Value", 0);
                elementLeft.SetBinding(TextBox.TextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "Value", 1);
                elementRight.SetBinding(TextBox.TextProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
        ucBinauralTextBlock element, String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // A null context returns without binding anything, where most other overloads would
            // throw.
            if (aDataContext != null)
            {
                TFittingViewModel aFittingViewModel = (TFittingViewModel)aDataContext;
                TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aFittingViewModel).Fitting.DetectedResults);
                // When Right or Both is reported, the Instruments array needs an entry at index 1,
                // or the indexing below throws.
                THearingInstrument[] HearingInstruments = ((TFittingViewModel)aFittingViewModel).Fitting.Instruments;
                if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
                {
                    // A side whose ParametersMemory collection is null is left without a binding.
                    if (HearingInstruments[0].ParametersMemory != null)
                    {
                        // Text is bound OneWay to Value, so the text block only displays the
                        // parameter and never writes to it.
                        Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "Value", 0, BindingMode.OneWay);
                        element.txtLeft.SetBinding(TextBlock.TextProperty, b01);
                    }
                }
                if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
                {
                    if (HearingInstruments[1].ParametersMemory != null)
                    {
                        Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "Value", 1, BindingMode.OneWay);
                        element.txtRight.SetBinding(TextBlock.TextProperty, b02);
                    }
                }
            }
        }

        static public void BindControl(object aDataContext,
        ucBinauralTextBox element, String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // Uses the same null and ParametersMemory guards as the text block overload, but keeps
            // the TwoWay default, so edits in either text box write back to Value.
            if (aDataContext != null)
            {
                TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
                THearingInstrument[] HearingInstruments = ((TFittingViewModel)aDataContext).Fitting.Instruments;
                if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
                {
                    if (HearingInstruments[0].ParametersMemory != null)
                    {
                        // The path is Fitting.Instruments[0].<collection>[ParamName].Value. It
                        // resolves against the DataContext the text box inherits, because the
                        // binding has no Source.
                        Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "Value", 0);
                        element.txtLeft.SetBinding(TextBox.TextProperty, b01);
                    }
                }
                if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
                {
                    if (HearingInstruments[1].ParametersMemory != null)
                    {
                        Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "Value", 1);
                        element.txtRight.SetBinding(TextBox.TextProperty, b02);
                    }
                }
            }
        }

        static public void BindControl(object aDataContext,
            ucIPadSwitch elementLeft, ucIPadSwitch elementRight,
            String PropertyName)
        {
            // Binds IsChecked directly to a member of the instrument object,
            // Fitting.Instruments[side].PropertyName, TwoWay, so toggling a switch writes that
            // instrument member.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                // The literal 0 selects the int Side overload, so the path here is
                // Fitting.Instruments[0].PropertyName with no parameter collection involved.
                Binding b01 = GetInstrumentParamBinding(PropertyName, 0);
                elementLeft.chkboxMain.SetBinding(CheckBox.IsCheckedProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(PropertyName, 1);
                elementRight.chkboxMain.SetBinding(CheckBox.IsCheckedProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
            ucBinauralIPadSwitch element, String PropertyName)
        {
            // Same as the pair overload above, but the switches are the inner chkboxMain of the
            // binaural control's left and right halves.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(PropertyName, 0);
                element.chkSwitchLeft.chkboxMain.SetBinding(CheckBox.IsCheckedProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(PropertyName, 1);
                element.chkSwitchRight.chkboxMain.SetBinding(CheckBox.IsCheckedProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
            TextBlock elementLeft, TextBlock elementRight, String ParamName)
        {
            // Binds Text OneWay to Fitting.Instruments[side].ParamName, a member of the instrument
            // object, not an entry in a parameter collection.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, 0, BindingMode.OneWay);
                elementLeft.SetBinding(TextBlock.TextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, 1, BindingMode.OneWay);
                elementRight.SetBinding(TextBlock.TextProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
            TextBox elementLeft, TextBox elementRight, String ParamName)
        {
            // Binds each text box's Text to an instrument member with the TwoWay default, so edits
            // write straight to the instrument object.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, 0);
                elementLeft.SetBinding(TextBox.TextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, 1);
                elementRight.SetBinding(TextBox.TextProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
            CheckBox elementLeft, CheckBox elementRight, String ParamName)
        {
            // Binds IsChecked of each check box TwoWay to an instrument member. Four-argument
            // CheckBox calls land here rather than on the ParamType overload.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, 0);
                elementLeft.SetBinding(CheckBox.IsCheckedProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, 1);
                elementRight.SetBinding(CheckBox.IsCheckedProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
            TextBlock elementLeft, TextBlock elementRight,
            String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // As in the other guarded overloads, a null context binds nothing and a null
            // ParametersMemory skips that side.
            if (aDataContext != null)
            {
                TFittingViewModel aFittingViewModel = (TFittingViewModel)aDataContext;
                TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aFittingViewModel).Fitting.DetectedResults);
                THearingInstrument[] HearingInstruments = ((TFittingViewModel)aFittingViewModel).Fitting.Instruments;
                if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
                {
                    if (HearingInstruments[0].ParametersMemory != null)
                    {
                        // Text is bound OneWay to the parameter entry's DisplayValues member
                        // rather than to Value.
                        Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "DisplayValues", 0, BindingMode.OneWay);
                        elementLeft.SetBinding(TextBlock.TextProperty, b01);
                    }
                }
                if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
                {
                    if (HearingInstruments[1].ParametersMemory != null)
                    {
                        Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "DisplayValues", 1, BindingMode.OneWay);
                        elementRight.SetBinding(TextBlock.TextProperty, b02);
                    }
                }
            }
        }

        static public void BindControl(object aDataContext,
            ComboBox elementLeft, ComboBox elementRight,
            String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // Each combo box gets the parameter entry as its DataContext, OneWay, for each
            // detected side.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "", 0, BindingMode.OneWay);
                elementLeft.SetBinding(ComboBox.DataContextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "", 1, BindingMode.OneWay);
                elementRight.SetBinding(ComboBox.DataContextProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
            ToggleButton elementLeft, ToggleButton elementRight,
            String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // ComboBox.DataContextProperty names the same dependency property that
            // FrameworkElement declares and every control inherits, so using it on a ToggleButton
            // is valid.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "", 0, BindingMode.OneWay);
                elementLeft.SetBinding(ComboBox.DataContextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "", 1, BindingMode.OneWay);
                elementRight.SetBinding(ComboBox.DataContextProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
            CheckBox elementLeft, CheckBox elementRight,
            String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // Check boxes get the parameter entry as their DataContext with the TwoWay default,
            // unlike the instrument-member overload, which binds IsChecked.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "", 0);
                elementLeft.SetBinding(CheckBox.DataContextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "", 1);
                elementRight.SetBinding(CheckBox.DataContextProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
            Slider elementLeft, Slider elementRight,
            TextBlock lblLeft, TextBlock lblRight,
            String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // Each optional label shares its side's Binding, so it sees the same parameter entry
            // as the slider. A label passed as null is skipped.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            THearingInstrument[] HearingInstruments = ((TFittingViewModel)aDataContext).Fitting.Instruments;
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "", 0);
                elementLeft.SetBinding(Slider.DataContextProperty, b01);
                if (lblLeft != null)
                    lblLeft.SetBinding(TextBlock.DataContextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "", 1);
                elementRight.SetBinding(Slider.DataContextProperty, b02);
                if (lblRight != null)
                    lblRight.SetBinding(TextBlock.DataContextProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
            ucBinauralSliderHorz element, String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // Same side rule as the other slider overloads, applied to the two sliders of the
            // horizontal binaural control.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            THearingInstrument[] HearingInstruments = ((TFittingViewModel)aDataContext).Fitting.Instruments;
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "", 0);
                element.sliderLeft.SetBinding(Slider.DataContextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "", 1);
                element.sliderRight.SetBinding(Slider.DataContextProperty, b02);
            }
        }

        static public void BindControl(object aDataContext,
            ListBox elementLeft, ListBox elementRight,
            String ParamName, TParamType ParamType = TParamType.Memory)
        {
            // Each list box gets the parameter entry as its DataContext, OneWay, for each detected
            // side.
            TInstrumentDetectedResults DetectedResults = (TInstrumentDetectedResults)(((TFittingViewModel)aDataContext).Fitting.DetectedResults);
            if (DetectedResults == TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b01 = GetInstrumentParamBinding(ParamName, ParamType, "", 0, BindingMode.OneWay);
                elementLeft.SetBinding(ListBox.DataContextProperty, b01);
            }
            if (DetectedResults == TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.Both)
            {
                Binding b02 = GetInstrumentParamBinding(ParamName, ParamType, "", 1, BindingMode.OneWay);
                elementRight.SetBinding(ListBox.DataContextProperty, b02);
            }
        }

        /// <summary>
        /// Reads Min, Max or Value of a parameter once, without a binding. The match on
        /// ParamProperty is exact and case-sensitive: for example, "value" or "DisplayName" leaves
        /// the inner switch and the method returns -1. The view model cast runs before the try, so
        /// a wrong context type or a null context throws to the caller.
        /// </summary>
        static public int GetInstrumentParam(object aDataContext, string ParamName,
            TParamType ParamType = TParamType.Memory, string ParamProperty = "Value", int Side = 0)
        {
            THearingInstrument[] HearingInstruments = ((TFittingViewModel)aDataContext).Fitting.Instruments;
            try
            {
                // As in the binding builder, any ParamType other than Custom or Config is read
                // from ParametersMemory.
                switch (ParamType)
                {
                    case TParamType.Custom:
                        switch (ParamProperty)
                        {
                            case "Min":
                                return HearingInstruments[Side].ParametersCustom[ParamName].Min;
                            case "Max":
                                return HearingInstruments[Side].ParametersCustom[ParamName].Max;
                            case "Value":
                                return HearingInstruments[Side].ParametersCustom[ParamName].Value;
                        }
                        // Reached only when ParamProperty is not one of the three names; control
                        // falls through to return -1.
                        break;
                    case TParamType.Memory:
                    default:
                        switch (ParamProperty)
                        {
                            case "Min":
                                return HearingInstruments[Side].ParametersMemory[ParamName].Min;
                            case "Max":
                                return HearingInstruments[Side].ParametersMemory[ParamName].Max;
                            case "Value":
                                return HearingInstruments[Side].ParametersMemory[ParamName].Value;
                        }
                        break;
                    case TParamType.Config:
                        switch (ParamProperty)
                        {
                            case "Min":
                                return HearingInstruments[Side].ParametersConfig[ParamName].Min;
                            case "Max":
                                return HearingInstruments[Side].ParametersConfig[ParamName].Max;
                            case "Value":
                                return HearingInstruments[Side].ParametersConfig[ParamName].Value;
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception inside the lookups is caught here, for example
                // IndexOutOfRangeException for a Side beyond the Instruments array. It is shown in
                // a blocking message box that includes the exception text, and the method then
                // returns -1.
                System.Windows.MessageBox.Show(String.Format("TBindingTools.GetInstrumentParam(): Failed to get value for parameter {0}.{1}. {2}", ParamName, ParamProperty, ex));
            }
            // -1 is returned both for an unrecognised ParamProperty and after a caught exception,
            // so a caller cannot tell either case from a parameter whose value really is -1.
            return -1;
        }
    }
}

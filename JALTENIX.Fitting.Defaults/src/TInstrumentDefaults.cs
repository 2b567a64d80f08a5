/*
 * Writes a fixed set of test defaults into each memory of a hearing instrument. CustomTestDefaults
 * stores the instrument, switches writes to computer memory, turns the change triggers off and
 * calls SetDefaults for every memory index. SetDefaults points SimulatedActiveMemory at that
 * memory, then sets overall gain by style, a 1:1 ratio, equalizers 6 below maximum, and the input
 * and amplification mode. The finally block restores the starting memory, the write mode and the
 * triggers. All other members read _Instrument, so they work only after CustomTestDefaults has
 * assigned it.
 */
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;

namespace JALTENIX.Fitting.Defaults
{
   public class TInstrumentDefaults
   {
      THearingInstrument _Instrument;
      private ushort FirstActiveMemory { get; set; }

      /// <summary>
      /// Null until an instrument is assigned; the methods below index it without a check, so they
      /// would throw before then.
      /// </summary>
      public TParameterList Parameters
      {
         get
         {
            if (_Instrument != null)
            {
               return _Instrument.Parameters;
            }
            else
            {
               return null;
            }
         }
      }

      private void SetOverallGain()
      {
         this.Parameters[TParamName.Matrix_gain].Value = GetOverallGain(_Instrument.Style);
      }

      /// <summary>
      /// Offsets are taken from the Matrix_gain maximum, e.g. a BTE90 with a maximum of 40 gets 28.
      /// A style not listed leaves og at 0. The method reads Parameters, so it also needs
      /// _Instrument set.
      /// </summary>
      public ushort GetOverallGain(TInstrumentStyle aStyle)
      {
         ushort og = 0;
         switch (aStyle)
         {
            case TInstrumentStyle.RITE:
            case TInstrumentStyle.ITE:
               og = (ushort)(Parameters[TParamName.Matrix_gain].Max - 20);
               break;
            case TInstrumentStyle.BTE100:
            case TInstrumentStyle.BTE90:
               og = (ushort)(Parameters[TParamName.Matrix_gain].Max - 12);
               break;
            case TInstrumentStyle.CIC:
            case TInstrumentStyle.MiniCIC:
               og = (ushort)(Parameters[TParamName.Matrix_gain].Max - 7);
               break;
            case TInstrumentStyle.Undefined:
            case TInstrumentStyle.BodyWorn:
               og = (ushort)(Parameters[TParamName.Matrix_gain].Max - 5);
               break;
         }
         return og;
      }

      /// <summary>
      /// Each Ratio item is set through its display text, not a raw value.
      /// </summary>
      private void SetCompressionToLinear()
      {
         for (int i = 0; i < this.Parameters[TParamName.Ratio].ParameterItems.Count; i++)
            this.Parameters[TParamName.Ratio].ParameterItems[i].SetParamValueByDisplay("1 : 1");
      }

      /// <summary>
      /// The offset is added to the EQ maximum: with -6 and a maximum of 30, every item gets 24.
      /// </summary>
      private void SetEqualizers(int NumberOfdBs)
      {
         for (int i = 0; i < this.Parameters[TParamName.EQ].ParameterItems.Count; i++)
            this.Parameters[TParamName.EQ].ParameterItems[i].Value = (ushort)(Parameters[TParamName.EQ].Max + NumberOfdBs);
      }

      private void InitializeConfigParameters()
      {
         this.Parameters[TParamName.AmplificationMode].Value = (ushort)0;
      }

      /// <summary>
      /// Selects telecoil input and writes 0 to the noise, conflict and three directional
      /// parameters.
      /// </summary>
      private void SetTelecoilDefaults()
      {
         this.Parameters[TParamName.Input_mux].SetParamValueByDisplay(Resources.rsTelecoil);
         this.Parameters[TParamName.ImprovedS_N].Value = (ushort)0;
         this.Parameters[TParamName.T_S_Conflict].Value = (ushort)0;
         this.Parameters[TParamName.DirectionalMode].Value = (ushort)0;
         this.Parameters[TParamName.DirectionalSensitivity].Value = (ushort)0;
         this.Parameters[TParamName.DirectionalSteering].Value = (ushort)0;
      }

      private void SetOptionalParameters()
      {
         // True only on instruments with auto telecoil while the current memory is the auto
         // telecoil memory.
         bool isAtTelecoilMemory = (_Instrument.HasAutoTelecoil && _Instrument.ActiveMemory == _Instrument.AutoTelecoilMemory);

         // Branch order matters: the telecoil memory wins first. A missing OmniCardioSwitchable
         // parameter counts as not switchable because of ?., but HasBuiltInTelecoil is read
         // without a null check.
         if (this.Parameters[TParamName.HasBuiltInTelecoil].Value == 1 && isAtTelecoilMemory)
            SetTelecoilDefaults();
         else if (this.Parameters[TParamName.OmniCardioSwitchable]?.Value == 1)
         {
            // On switchable instruments, memory 1 gets cardioid input with AmplificationMode 1.
            // Memory 2 gets telecoil only with a built-in telecoil and no auto telecoil. Other
            // memories get microphone input.
            if (_Instrument.ActiveMemory == 1)
            {
               this.Parameters[TParamName.AmplificationMode].Value = (ushort)1;
               this.Parameters[TParamName.Input_mux].SetParamValueByDisplay(Resources.rsCardioid);
            }
            else if ((this.Parameters[TParamName.HasBuiltInTelecoil].Value == 1 && !_Instrument.HasAutoTelecoil) && _Instrument.ActiveMemory == 2)
               SetTelecoilDefaults();
            else
            {
               if (this.Parameters[TParamName.AmplificationMode] != null)
                  this.Parameters[TParamName.AmplificationMode].Value = (ushort)0;
               this.Parameters[TParamName.Input_mux].SetParamValueByDisplay(Resources.rsMicrophoneAbbrev);
            }
         }
         else if (this.Parameters[TParamName.HasBuiltInTelecoil].Value == 1 && (!_Instrument.HasAutoTelecoil && _Instrument.ActiveMemory == 1))
            SetTelecoilDefaults();
         else
         {
            // Every remaining case falls back to microphone input; AmplificationMode is cleared
            // only where the parameter exists.
            if (this.Parameters[TParamName.AmplificationMode] != null)
               this.Parameters[TParamName.AmplificationMode].Value = (ushort)0;
            this.Parameters[TParamName.Input_mux].SetParamValueByDisplay(Resources.rsMicrophoneAbbrev);
         }
      }

      private void SetDefaults(ushort HImemory)
      {
         // The memory is switched to unless the instrument is on it already.
         if (_Instrument.ActiveMemory != HImemory)
            _Instrument.SimulatedActiveMemory = HImemory;

         // These steps run after the memory switch, so they act on the memory just selected.
         SetOverallGain();
         SetCompressionToLinear();
         SetEqualizers(-6);
         SetOptionalParameters();
      }


       public virtual bool CustomTestDefaults(THearingInstrument anInstrument)
       {
          bool retVal = false;
          _Instrument = anInstrument;

          // Kept so the finally block can return the instrument to the memory it started on.
          FirstActiveMemory = _Instrument.ActiveMemory;
          TWriteImmediately WriteImmediatelySaveState = _Instrument.WriteImmediately;
          try
          {
             _Instrument.WriteImmediately = TWriteImmediately.ToComputerMemory;


             _Instrument.TriggerParameterChanges = false;
             _Instrument.TriggerResponseCurveChanges = false;
             _Instrument.TriggerTargetCurveChanges = false;


             // Covers indexes 0 to MaxMemories - 1.
             for (int i = 0; i < _Instrument.MaxMemories; i++)
                SetDefaults((ushort)i);

             // An auto telecoil memory at or above MaxMemories lies outside the loop, so it is set
             // separately.
             if (_Instrument.HasAutoTelecoil && _Instrument.AutoTelecoilMemory >= _Instrument.MaxMemories)
                SetDefaults(_Instrument.AutoTelecoilMemory);

             // Reached only if every SetDefaults call succeeds; otherwise the exception propagates
             // after finally runs, so the method returns true or throws.
             retVal = true;
          }
          finally
          {
             _Instrument.SimulatedActiveMemory = FirstActiveMemory;

             _Instrument.WriteImmediately = WriteImmediatelySaveState;
             // The triggers are set to true whatever they were before, while WriteImmediately gets
             // its saved value back.
             _Instrument.TriggerParameterChanges = true;
             _Instrument.TriggerResponseCurveChanges = true;
             _Instrument.TriggerTargetCurveChanges = true;

             //Trigger Changes
             if (_Instrument.Parameters[TParamName.ImprovedS_N] != null)
                _Instrument.Parameters[TParamName.ImprovedS_N].Value = _Instrument.Parameters[TParamName.ImprovedS_N].Value;
             if (_Instrument.Parameters[TParamName.ImprovedS_N] != null)
                _Instrument.Parameters[TParamName.ImprovedS_N].Value = _Instrument.Parameters[TParamName.ImprovedS_N].Value;
          }
          return retVal;
       }
    }
}

using System;
using System.Linq;
using JALTENIX.App.Logging;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using System.Xml.Serialization;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;

namespace JALTENIX.Instrument.Circuit.Ellevel.SpinNR
{
  public partial class TSpinNR
  {
    #region Framework Library Implementation

    /// <summary>
    /// This function should open the Prog interface.
    /// </summary>
    /// <returns></returns>
    protected override TErrorCode Lib_OpenProgInterface()
    {
      // The vendor library's status code is cast directly to TErrorCode here and in every Lib_
      // wrapper below, so both code sets must keep the same numbering.
      return ( TErrorCode )TCircuit_DLL_Wrapper.Initialize( );
    }

    /// <summary>
    /// This function should close the Prog interface.
    /// </summary>
    /// <returns></returns>
    protected override TErrorCode Lib_CloseProgInterface()
    {
      return ( TErrorCode )TCircuit_DLL_Wrapper.Close( );
    }

    /// <summary>
    /// This function should call the library function Set_interface_type() that establishes
    /// the type of interface ProgKrypton is using.
    /// </summary>
    /// <returns></returns>
    protected override TErrorCode Lib_SetProgrammerInterface( TEllevel_ProgInterfaceType a_ProgIntf )
    {
      TErrorCode ReturnCode = ( TErrorCode )TCircuit_DLL_Wrapper.Set_interface_type( ( short )a_ProgIntf );
      return ReturnCode;
    }

    /// <summary>
    /// This function should set Set Left or Right Hardware Memory of the circuit corresponding to
    /// the supplied channel.
    /// <param name="a_Channel"> Program_Hardware_Memories Set_side </param>
    /// <returns></returns>
    protected override TErrorCode Lib_SetSide( TRL_Channel a_Channel )
    {
      return ( TErrorCode )( TCircuit_DLL_Wrapper.Set_RL_channel( ( short )a_Channel ) );
    }

    /// <summary>
    /// This function should get Left or Right Program of the circuit.
    /// </summary>
    /// <returns></returns>
    protected override TErrorCode Lib_GetSide( ref TRL_Channel a_Channel )
    {
      // The current value is passed in, and the library's answer replaces it only through the ref.
      short ChannelVal = ( short )a_Channel;
      TErrorCode ReturnCode = ( TErrorCode )( TCircuit_DLL_Wrapper.Get_RL_channel( ref ChannelVal ) );
      a_Channel = ( TRL_Channel )ChannelVal;
      return ReturnCode;
    }

    /// <summary>
    /// This function is used to initiate the circuit detection process.
    /// It is the first step in the data transfer process between ProgKrypton and the
    /// circuit.
    /// <returns> TErrorCode value indicated the problem </returns>
    /// </summary>
    protected override TErrorCode Lib_Detect()
    {
      // Fills m_Detect_Data_Struct. Lib_SetToTest reads Platform_ID from it, so detection must
      // come first.
      return ( TErrorCode )TCircuit_DLL_Wrapper.Detect( ref m_Detect_Data_Struct );
    }

    /// <summary>
    /// This function is not supported for the Spin NR circuit.
    /// </summary>
    /// <returns> NoError. </returns>
    protected override TErrorCode Lib_GetEEPROMData()
    {
      return TErrorCode.errNone;
    }

    protected override TErrorCode Lib_ReloadCalibrationParameters()
    {
      TErrorCode Error = TErrorCode.errNone;
      TCircuit_DLL_Wrapper.TParameters_Memory Temp_Mem_Struct = new TCircuit_DLL_Wrapper.TParameters_Memory();

      // We need to preserve the Cal_Input field which is stored in RAM in the circuit and thus is no
      // longer valid DO this as we are currently inside of the cal function
      Error = ( TErrorCode )TCircuit_DLL_Wrapper.Get_params( ( ushort )TCacheOption.FromCircuit, ref Temp_Mem_Struct );

      if ( Error == TErrorCode.errNone )
      {
        m_ParamMemory_Struct.Mic_Cal = Temp_Mem_Struct.Mic_Cal;
        m_ParamMemory_Struct.Cal_Input = Temp_Mem_Struct.Cal_Input;
        // Passing null writes the merged working copy back to the circuit without replacing it.
        Error = Lib_SetParamsMem( null );
      }
      return Error;
    }

    /// <summary>
    /// This function will read the config structure.
    /// </summary>
    /// <returns></returns>
    protected override TErrorCode Lib_GetConfig()
    {
      // The programmer side must be selected before the read, or the config may come from the
      // other ear.
      SetProgInterfaceSide( m_ProgIntfaceSide );

      TErrorCode ReturnCode = ( TErrorCode )TCircuit_DLL_Wrapper.Get_config( ( ushort )TCacheOption.FromCircuit, ref m_ParamConfig_Struct );
      
      return ( TErrorCode )ReturnCode;
    }

    /// <summary>
    /// This function will read the config and custom structure. 
    /// </summary>
    /// <returns></returns>
    protected TErrorCode Lib_GetCustomData()
    {
      return Lib_GetConfig();
    }

    /// <summary>
    /// This function will set the configuration record without reloading the
    /// memory file.
    /// </summary>
    /// <returns></returns>
    protected override TErrorCode Lib_SetConfigMem( object a_Config_Struct = null )
    {
      // Null keeps the current working copy and just writes it again. A non-null value must be a
      // TParameters_Config, or the cast throws.
      if ( a_Config_Struct != null )
        m_ParamConfig_Struct = ( TCircuit_DLL_Wrapper.TParameters_Config )a_Config_Struct;

      return ( TErrorCode )TCircuit_DLL_Wrapper.Set_config( ( ushort )TCacheOption.FromCircuit, ref m_ParamConfig_Struct );
    }

    /// <summary>
    /// This function will set the custom settings record without reloading the
    /// memory file.
    /// </summary>
    /// <returns></returns>
    protected override TErrorCode Lib_SetCustomMem( object a_Custom_Struct = null )
    {
      // This circuit has no separate custom record, so custom data goes through the config
      // structure.
      return Lib_SetConfigMem( a_Custom_Struct );
    }

    /// <summary>
    /// This function will read the base parameters structure. 
    /// </summary>
    /// <returns></returns>
    protected TErrorCode Lib_GetParams()
    {
      // Selects the side before reading, for the same reason as Lib_GetConfig.
      SetProgInterfaceSide( m_ProgIntfaceSide );

      return ( TErrorCode )TCircuit_DLL_Wrapper.Get_params( ( ushort )TCacheOption.FromCircuit, ref m_ParamMemory_Struct );
    }

    /// <summary>
    /// This function will set the base parameters memory structure.
    /// </summary>
    /// <returns></returns>
    protected override TErrorCode Lib_SetParamsMem( object a_Parameter_Struct = null )
    {
      if ( a_Parameter_Struct != null )
        m_ParamMemory_Struct = ( TCircuit_DLL_Wrapper.TParameters_Memory )a_Parameter_Struct;

      return ( TErrorCode )TCircuit_DLL_Wrapper.Set_params( ( ushort )TCacheOption.FromCircuit, ref m_ParamMemory_Struct );
    }


    /// <summary>
    /// This function will set the base parameters memory structure from an xml string.
    /// </summary>
    /// <param name="XMLstr"> XML string to deserialize and populate related structure. </param>
    /// <param name="VersionNo"> Version number associated with circuit data. </param>
    /// <returns></returns>
    protected override TErrorCode Lib_SetDeserializeParamsMem( string XMLstr, int VersionNo )
    {
      try
      {
        // Deserialization failures and null results both become BadParameterData, and the working
        // copy is left unchanged in both cases.
        object Object = TSerialization.DeserializeFromXml( XMLstr, typeof( TCircuit_DLL_Wrapper.TParameters_Memory ) );

        if ( Object != null )
        {
          // The working copy is replaced before the write, so it holds the XML data even if
          // Set_params then fails.
          m_ParamMemory_Struct = ( TCircuit_DLL_Wrapper.TParameters_Memory )Object;

          return ( TErrorCode )TCircuit_DLL_Wrapper.Set_params( ( ushort )TCacheOption.FromCircuit, ref m_ParamMemory_Struct );
        }

        // Invalid Data...
        return TErrorCode.errBadArgument;
      }
      catch
      {
        // Translation error...
        return TErrorCode.errBadArgument;
      }
    }

    /// <summary>
    /// This function will set the base configuration structure from an xml string.
    /// </summary>
    /// <param name="XMLstr"> XML string to deserialize and populate related structure. </param>
    /// <param name="VersionNo"> Version number associated with circuit data. </param>
    /// <returns></returns>
    protected override TErrorCode Lib_SetDeserializeParamsConfig( string XMLstr, int VersionNo )
    {
      try
      {
        object Object = TSerialization.DeserializeFromXml( XMLstr, typeof( TCircuit_DLL_Wrapper.TParameters_Config ) );

        if ( Object != null )
        {
          m_ParamConfig_Struct = ( TCircuit_DLL_Wrapper.TParameters_Config )Object;

          return ( TErrorCode )TCircuit_DLL_Wrapper.Set_config( ( ushort )TCacheOption.FromCircuit, ref m_ParamConfig_Struct );
        }

        // Invalid Data...
        return TErrorCode.errBadArgument;
      }
      catch
      {
        // Translation error...
        return TErrorCode.errBadArgument;
      }
    }

    /// <summary>
    /// This function is not implemented.
    /// </summary>
    /// <param name="XMLstr"> XML string to deserialize and populate related structure. </param>
    /// <param name="VersionNo"> Version number associated with circuit data. </param>
    /// <returns></returns>
    protected override TErrorCode Lib_SetDeserializeParamsCustom( string XMLstr, int VersionNo )
    {
      // There is no custom record, so custom XML is always rejected.
      return TErrorCode.errBadArgument;
    }


    /// <summary>
    /// This function will call the library to get the parameter memory record and will
    /// return an XML string of it. If the library function is not implemented just return null;
    /// </summary>
    /// <returns></returns>
    protected override object Lib_GetParamMemoryStruct()
    {
      // Returns the cached working structure without reading the device.
      return m_ParamMemory_Struct;
    }

    /// <summary>
    /// This function will call the library to get the parameter Config record and will
    /// return a XML string of it. If the library function is not implemented just return null;
    /// </summary>
    /// <returns></returns>
    protected override object Lib_GetParamConfigStruct()
    {
      return m_ParamConfig_Struct;
    }

    /// <summary>
    /// This function will call the library to get the parameter Custom record and will
    /// return a XML string of it. If the library function is not implemented just return null;
    /// </summary>
    /// <returns></returns>
    protected override object Lib_GetParamCustomStruct()
    {
      return null;
    }

    /// <summary>
    /// This function should place the hw and sw in test mode.
    /// </summary>
    /// <returns></returns>
    protected override TErrorCode Lib_SetToTest()
    {
      // Needs platform data from an earlier Lib_Detect call.
      return ( TErrorCode )TCircuit_DLL_Wrapper.SetToTest( m_Detect_Data_Struct.Platform_ID, (short) m_ManufacturerID );
    }

    /// <summary>
    /// This function should load the current settings into the hardware RAM memory.
    /// </summary>
    /// <param name="SaveType"> Type used to populate the "save_type" field in the Config Structure </param>
    /// <returns></returns>
    protected override TErrorCode Lib_SaveToRAM( short SaveType = -1, TParamType a_ParamType = TParamType.Undefined )
    {
      // The default SaveType of -1 is passed unchanged to the library, and a_ParamType is not
      // used.
      return ( TErrorCode )TCircuit_DLL_Wrapper.Load( SaveType );
    }

    /// <summary>
    /// This function should lock the hardware memory setting the EEPROM with the contents
    /// of the cirrent hardware RAM memory.
    /// </summary>
    /// <returns></returns>
    protected override TErrorCode Lib_SaveToROM()
    {
      // Copies the current device RAM into EEPROM. Settings should be loaded with Lib_SaveToRAM
      // before this call.
      return ( TErrorCode )TCircuit_DLL_Wrapper.Lock();
    }

    /// <summary>
    /// This function is to put the circuit in material mode or turn the audio on. This needs to be done before the circuit 
    /// can be played.
    /// </summary>
    /// <returns></returns>
    protected override TErrorCode Lib_Audio_On()
    {
      // Audio plays from m_ActiveMemory, so that memory must be set first.
      return ( TErrorCode )TCircuit_DLL_Wrapper.Audio_on( ( short )m_ActiveMemory );
    }

    /// <summary>
    /// This function will cause the circuit to be muted.
    /// </summary>
    /// <returns></returns>
    protected override TErrorCode Lib_Mute()
    {
      return ( TErrorCode )TCircuit_DLL_Wrapper.Mute();
    }

    #endregion Framework Library Implementation


  }

}

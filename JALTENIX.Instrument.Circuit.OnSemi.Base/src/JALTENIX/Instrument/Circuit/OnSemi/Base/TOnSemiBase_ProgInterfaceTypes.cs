/*
 * Lists four programming-interface kinds with explicit codes 0 to 3, so each member keeps its
 * number even if the list is reordered or extended.
 */
using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using ARK;
using JALTENIX.App.Localization;
using JALTENIX.Instrument.Circuit;

namespace JALTENIX.Instrument.Circuit.OnSemi.Base
{
    public enum TOnSemiBase_ProgInterfaceTypes
    {
        //
        // Summary:
        //     GenHiPro 
        GenHiPro = 0,
        //
        // Summary:
        //     GenUSB 
        GenUSB = 1,
        //
        // Summary:
        //     USB Microcard 
        GenMicrocard = 2,
        //
        // Summary:
        //     NOAHLink 
        GenNOAHLink = 3,
    }
}

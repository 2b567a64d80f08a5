/*
 * Declares two enumerations used by the customization code: the development stage of the
 * application and the permission types. The list, tools and display-name lookups key their entries
 * by the permission types.
 */
using JALTENIX.App.Localization;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;

using System.Linq;

namespace JALTENIX.App.Customization {
  /// <summary>
  /// Declared in order from least to most mature, so Dev is 0 and Stable is 4.
  /// </summary>
  public enum TAppDevStage {
    Dev,
    Alpha,
    Beta,
    RC,
    Stable
  }

  /// <summary>
  /// This enumeration regulates the data that is read and 
  /// amended from file into the registry.
  /// </summary>
  public enum TAppPermissionType {
    /// <summary>
    /// Value 0, and so the default for an unset field; its display name is empty text.
    /// </summary>
    Undefined,
    DispenserMode,
    NewProductPreview,
    TemporaryUnlock,
    ModuleMode,
    FactoryMode,
    ExclusiveMode,
    DevMode,
    FactoryBuildMode,
    RegionOverride,
    ProgrammerOverride,
    SupportStaff,
    DevelopmentPermissions,
    ServicePermissions,
    DailyPermissions,
    NoahlinkPermissions,
    SelectionToFit,
    Engineering,
    Developer,
    Manufacturing,
    FactorySettings,
    RealEarMeasurement,
    TEC,
    Consultation_Fine_Tuning,
    Consultation_Direct_Audio_Input,
    Fitter_Fine_Tuning,
    Fitter_Direct_Audio_Input,
    Greetings_Fitter_Fine_Tuning,
  }
}

using JALTENIX.App.Localization;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;

using System.Linq;

namespace JALTENIX.App.Customization {
  /// <summary>
  /// Declared in order from least to most mature.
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
  }
}

namespace JALTENIX.App.Customization {
  /// <summary>
  /// Release numbers are constants, so they are compiled into every assembly that uses them.
  /// </summary>
  public class TAppVersionBuild {
    /// <summary>
    /// This is the version number incremented for each public release
    /// </summary>
    public const int VERSIONPUBLIC = 2024;
    /// <summary>
    /// This is specifically a build indicator which increments when there are
    /// substantial changes and additions
    /// </summary>
    public const int VERSIONBUILD = 1121;
  }
}

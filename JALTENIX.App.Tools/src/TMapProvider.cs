namespace JALTENIX.App.Tools
{
    /// <summary>
    /// The web map service that TSystemUtils.GetMap opens an address in.
    /// </summary>
    public enum TMapProvider
    {
        Google,
        OpenStreeMap
    }
}

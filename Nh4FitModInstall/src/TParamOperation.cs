namespace Noah4.FitMod.Install
{
    /// <summary>
    /// What the installer was asked to do on its command line.
    /// </summary>
    public enum TParamOperation
    {
        Install,
        Uninstall
    }
}

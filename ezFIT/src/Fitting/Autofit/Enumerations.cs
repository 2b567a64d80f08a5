/*
 * Declares two public enumerations whose members take values from zero in declaration order.
 */
namespace ezFIT.Fitting.Autofit
{

    public enum TMemSelection
    {
        FitSelectedMemOnly,
        FitSelectedMemAndAllMemIfNoneSelected,
        FitAllMemAlways
    }

    public enum TTargetMemCopyOperation
    {
        CopyAllMem,
        CopySingleMem
    }

}

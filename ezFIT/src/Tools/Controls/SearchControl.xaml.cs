/*
 * Declares a public two-member enumeration; Instant is 0, the default value.
 */
namespace ezFIT.Tools.Controls
{
    public enum SearchMode
    {
        Instant,
        Delayed
    }
}

/*
 * Declares an empty public class whose only member is a parameterless constructor that does
 * nothing.
 */
namespace JALTENIX.App.Logo
{
    public class TTools
    {
        public TTools()
        {
        }
    }
}

/*
 * Declares an empty internal class with no members or behavior.
 */
namespace Lorbetia.Util.Script.Draft1
{
    class System
    {
    }
}

/*
 * An empty class with a single parameterless constructor; VanishHandle exposes one as a property.
 */
namespace Lorbetia._201x.Snow
{
    class Hand
    {
        public Hand() { }
    }
}

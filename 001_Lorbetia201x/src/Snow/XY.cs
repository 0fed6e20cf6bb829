/*
 * An integer screen coordinate pair returned by Field.GetBlockPosition.
 */
namespace Lorbetia._201x.Snow
{
    struct XY
    {
        public int X;
        public int Y;
    }
}

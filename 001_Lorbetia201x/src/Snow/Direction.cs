/*
 * The four directions read by Cursor.MoveDirection; Up raises the field Y.
 */
namespace Lorbetia._201x.Snow
{
    enum Direction
    { 
        Up,
        Down,
        Left,
        Right,
    }
}

/*
 * Block states as flag values; Placed, Moved and Dropped end in 0x11, so each of them includes
 * both flags below.
 */
using System;

namespace Lorbetia._201x.Snow
{
    [Flags]
    enum BlockStatus
    {
        None     = 0,

        Placed   = 0x111,
        Moving   = 0x200,
        Moved    = 0x311,

        StartDropping = 0x400,
        Dropping = 0x500,
        Dropped  = 0x611,

        Vanishing  = 0x700,

        /// <summary>
        /// Moving, StartDropping, Dropping and Vanishing carry neither of these two bits.
        /// </summary>
        MovableFlag     = 0x10,
        VanishableFlag  = 0x01,
    }
}

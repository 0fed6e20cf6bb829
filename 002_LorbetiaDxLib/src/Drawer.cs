/*
 * Calls every handler added to DrawCallback each time Draw runs.
 */
using System;

namespace Lorbetia.DxLib
{
	public class Drawer : IDrawer
	{
		public event Action DrawCallback;

		public Drawer()
		{
			// The empty handler keeps DrawCallback non-null, so Draw works with no subscribers.
			DrawCallback += ( () => { } );
		}

		public void Draw()
		{
			DrawCallback();
		}
	}
}

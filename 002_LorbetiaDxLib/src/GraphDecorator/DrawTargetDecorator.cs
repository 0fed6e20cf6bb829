/*
 * Sends its children's drawing into its DrawScreen by pushing that screen onto the core's target
 * stack, then pops it so the previous target returns.
 */
using System;
using Lorbetia.DxLib.Graphics2D;

namespace Lorbetia.DxLib.GraphDecorator {
	public class DrawTargetDecorator<OrderT> : DrawerList<OrderT> where OrderT : IComparable<OrderT> {
		public DrawScreen Screen { get; protected set; }
		private Core dx;

		public DrawTargetDecorator( Core core, DrawScreen sc ) {
			this.dx = core;
			this.Screen = sc;
		}

		public override void Draw() {
			this.dx.PushDrawScreen( Screen.Handle );
			base.Draw();
			this.dx.PopDrawScreen();
		}
	}

}

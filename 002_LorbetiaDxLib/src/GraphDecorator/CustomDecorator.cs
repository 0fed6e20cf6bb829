/*
 * Runs BeforeDraw, then its children in key order, then AfterDraw; each hook receives the
 * decorator as sender, and both hooks start as empty lambdas.
 */
using System;

namespace Lorbetia.DxLib.GraphDecorator {
	public class CustomDecorator<OrderT> : DrawerList<OrderT> where OrderT : IComparable<OrderT> {
		public EventHandler BeforeDraw;
		public EventHandler AfterDraw;
		public CustomDecorator() {
			this.BeforeDraw = ( o, e ) => { };
			this.AfterDraw = ( o, e ) => { };
		}

		public override void Draw() {
			BeforeDraw( this, EventArgs.Empty );
			base.Draw();
			AfterDraw( this, EventArgs.Empty );
		}
	}

}

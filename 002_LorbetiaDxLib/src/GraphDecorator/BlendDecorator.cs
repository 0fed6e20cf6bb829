/*
 * Draws its child drawers under its own blend mode and parameter, then restores the mode that was
 * active before, so siblings and outer decorators keep their blending.
 */
using System;

namespace Lorbetia.DxLib.GraphDecorator {
	public class BlendDecorator<OrderT> : DrawerList<OrderT> where OrderT : IComparable<OrderT> {
		public BlendMode BlendMode { get; set; } //要求するブレンドパラメータ
		public int BlendParam { get; set; }
		public override void Draw() {
			int currentMode, currentParam;
			Lib.GetDrawBlendMode( out currentMode, out currentParam );
			Lib.SetDrawBlendMode( ( int )this.BlendMode, this.BlendParam );
			base.Draw();
			Lib.SetDrawBlendMode( currentMode, currentParam );
		}
	}
}

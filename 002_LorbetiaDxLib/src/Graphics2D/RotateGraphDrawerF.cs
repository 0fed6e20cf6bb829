/*
 * Draws a Graph centred at float coordinates, scaled by ExtendRate and rotated by Angle. Both
 * default to 0, so set ExtendRate before enabling the drawer.
 */
namespace Lorbetia.DxLib.Graphics2D {
	public class RotateGraphDrawerF : GraphDrawerBase {
		public float X { get; set; }
		public float Y { get; set; }
		public bool Translation { get; set; }
		public double ExtendRate { get; set; }
		public double Angle { get; set; }
		public RotateGraphDrawerF( Graph g ) : base( g ) { }
		protected override void DrawInner() {
			Lib.DrawRotaGraphF( X, Y, ExtendRate, Angle, this.Graph.Handle, this.Translation ? 1 : 0 );
		}
	}

}

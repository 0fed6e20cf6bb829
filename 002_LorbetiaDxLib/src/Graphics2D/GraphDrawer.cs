/*
 * Drawers that put a Graph on the current target. The base Draw runs the subclass's DrawInner only
 * when Enabled is true. The two subclasses draw at integer or float coordinates and send the
 * transparency flag as 1 or 0.
 */
namespace Lorbetia.DxLib.Graphics2D {
	public abstract class GraphDrawerBase : IDrawer {
		#region プロパティ
		protected abstract void DrawInner();
		protected Graph Graph { get; set; }
		#endregion
		//コンストラクタ
		protected GraphDrawerBase() {
			this.Graph = null;
		}
		public GraphDrawerBase( Graph g ) {
			this.Graph = g;
		}

		public void Draw() {
			if ( this.Enabled )
				DrawInner();
		}

		/// <summary>
		/// Defaults to false, so a new drawer draws nothing until it is enabled.
		/// </summary>
		public bool Enabled { get; set; }
	}

	public class GraphDrawer : GraphDrawerBase {
		public int X { get; set; }
		public int Y { get; set; }
		public bool Translation { get; set; }

		public GraphDrawer( Graph g ) : base( g ) { }
		protected override void DrawInner() {
			Lib.DrawGraph( this.X, this.Y, this.Graph.Handle, this.Translation ? 1 : 0 );
		}
	}
	public class GraphDrawerF : GraphDrawerBase {
		public float X { get; set; }
		public float Y { get; set; }
		public bool Translation { get; set; }
		public GraphDrawerF( Graph g ) : base( g ) { }
		protected override void DrawInner() {
			Lib.DrawGraphF( this.X, this.Y, this.Graph.Handle, this.Translation ? 1 : 0 );
		}
	}
}

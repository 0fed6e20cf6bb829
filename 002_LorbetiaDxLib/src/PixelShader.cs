/*
 * Loads a pixel shader and deletes it when the wrapper is finalized. PixelShadedDrawer2D selects
 * that shader, binds its graph as texture slot 0, and then draws its primitives in key order.
 */
using System;

namespace Lorbetia.DxLib {
	public class PixelShader {
		public int Handle { get; private set; }
		public PixelShader( string filename ) {
			this.Handle = Lib.LoadPixelShader( filename );
		}
		~PixelShader() {
			Lib.DeleteShader( this.Handle );
			this.Handle = -1;
		}
	}
}

namespace Lorbetia.DxLib.Graphics2D {
	/// <summary>
	/// ピクセルシェーダが適用された描画物
	/// </summary>
	public class PixelShadedDrawer2D<OrderT> : DrawerList<OrderT, PixelShader2DPrimitive> where OrderT : IComparable<OrderT> {
		Graph graph;
		PixelShader shader;
		public PixelShadedDrawer2D( Graph graph, PixelShader shader ) {
			this.graph = graph;
			this.shader = shader;
		}
		public override void Draw() {
			Lib.SetUsePixelShader( shader.Handle );
			Lib.SetUseTextureToShader( 0, graph.Handle );
			base.Draw();
		}
	}
	public class PixelShader2DPrimitive : IDrawer {
		Lib.Vertex2DShader[] vertices;
		public void Draw() {
		}
	}
}

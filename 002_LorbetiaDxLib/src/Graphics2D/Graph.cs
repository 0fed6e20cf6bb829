/*
 * Owns one library graphic handle, either loaded from an image file or supplied by a subclass, and
 * deletes it on Dispose. DerivedGraph takes a sub-rectangle of another graph as its own handle and
 * keeps a reference to the source graph.
 */
using System;

namespace Lorbetia.DxLib.Graphics2D {
	public class Graph : IDisposable {
		public virtual int Handle { get; protected set; }
		/// <summary>
		/// Graphクラスを初期化します。
		/// </summary>
		/// <param name="hnd">DxLib上のハンドルIDを指定します。</param>
		protected Graph( int hnd ) {
			this.Handle = hnd;
		}
		/// <summary>
		/// Graphクラスを初期化します。
		/// </summary>
		/// <param name="filename">読み込む画像ファイル名を指定します。</param>
		public Graph( string filename ) {
			this.Handle = Lib.LoadGraph( filename );
		}
		public virtual void Dispose() {
			Lib.DeleteGraph( this.Handle, 1 );
		}
	}

	public class DerivedGraph : Graph {
		public Graph BaseGraph { get; private set; }
		public DerivedGraph( Graph baseGraph, int left, int top, int width, int height ) : base( 0 ) {
			BaseGraph = baseGraph;
			// For example, left 32, top 0, width 32 and height 32 select the second 32-pixel
			// square of the base graph's top row.
			Handle = Lib.DerivationGraph( left, top, width, height, baseGraph.Handle );
		}
	}
}

/*
 * Splits one image file into a grid of equal chips and holds one graph wrapper per chip, in the
 * library's handle order. The chips can be indexed and enumerated, and Dispose deletes every chip.
 */
using System;
using System.Collections.Generic;

namespace Lorbetia.DxLib.Graphics2D {
	/// <summary>
	/// チップセットを表すクラス
	/// </summary>
	public class Chipset : IEnumerable<Graph>, IDisposable {
		//内包クラス
		public class ChipUnit : Graph {
			/// <summary>
			/// Needed because Graph's handle constructor is protected; it wraps a handle the
			/// library has already created.
			/// </summary>
			public ChipUnit( int hnd )
				: base( hnd ) {
			}
		}

		public int ChipIndex { get; set; }
		private ChipUnit[] handles;
		public int ChipCount => handles.Length;
		public Chipset( string filename, int chipNumX, int chipNumY, int chipWidth, int chipHeight ) {
			int[] hnd = new int[chipNumX * chipNumY];
			// Passing hnd[0] by out lets the library fill the whole array; a 4 by 3 grid yields 12
			// handles.
			Lib.LoadDivGraph( filename, chipNumX * chipNumY, chipNumX, chipNumY, chipWidth, chipHeight, out hnd[0] );
			this.handles = Array.ConvertAll( hnd, x => new ChipUnit( x ) );
		}
		public Graph this[int index] => handles[index];
		public IEnumerator<Graph> GetEnumerator() {
			foreach ( var item in handles ) {
				yield return item;
			}
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

		public void Dispose() {
			foreach ( var item in handles ) {
				item.Dispose();
			}
		}
	}


}

/*
 * Holds an array of line records and draws them all with one DrawLineSet call. It also gives
 * indexed access to the same array and enumerates it.
 */
using System.Collections;
using System.Collections.Generic;

namespace Lorbetia.DxLib.Graphics2D.Shape {
	public class LineList : IDrawer, IEnumerable<Lib.LINEDATA> {
		protected Lib.LINEDATA[] lines;

		protected LineList() {
			this.lines = null;
		}
		public LineList( int count ) {
			this.lines = new Lib.LINEDATA[count];
		}
		public LineList( Lib.LINEDATA[] lineArray ) {
			this.lines = lineArray;
		}
		public int Count => lines.Length;
		public Lib.LINEDATA this[int index] {
			get { return lines[index]; }
			set { this.lines[index] = value; }
		}
		public void Draw() {
			// Passing lines[0] by out hands the library the start of the array; an empty array
			// throws IndexOutOfRangeException here.
			Lib.DrawLineSet( out lines[0], lines.Length );
		}
		public IEnumerator<Lib.LINEDATA> GetEnumerator() {
			foreach ( var item in lines ) {
				yield return item;
			}
		}
		IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
	}
}

/*
 * A Frame pairs a model with a frame index and draws that frame; Frames gets a model's frame count
 * from the library on each read.
 */
using System;
using System.Linq;

namespace Lorbetia.DxLib.Graphics3D {
	public class Frame : IndexedHandle<Model>, IDrawer {
		public void Draw() {
			Lib.MV1DrawFrame( this.Handle.Handle, this.Index );
		}
	}
	public class Frames : HandleList<Frame, Model> {
		public override int Count => Lib.MV1GetFrameNum( this.handle.Handle );
		public Frames( Model m ) : base( m ) { }
	}
}

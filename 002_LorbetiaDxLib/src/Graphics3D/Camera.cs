/*
 * Mirrors the library's camera position, target and up vector. The internal constructor reads them
 * from the library, and each setter marks the camera modified. Update writes all three back only
 * once a setter has run.
 */
namespace Lorbetia.DxLib.Graphics3D {
	public class Camera {
		Lib.Vector position;
		Lib.Vector target;
		Lib.Vector upper;
		public bool ModifiedAngles { get; private set; }
		public Lib.Vector Position {
			get { return position; }
			set {
				position = value;
				ModifiedAngles = true;
			}
		}
		public Lib.Vector Target {
			get { return target; }
			set {
				target = value;
				ModifiedAngles = true;
			}
		}
		public Lib.Vector UpperDirection {
			get { return upper; }
			set {
				upper = value;
				ModifiedAngles = true;
			}
		}
		internal Camera() {
			this.position = Lib.GetCameraPosition();
			this.target = Lib.GetCameraTarget();
			this.upper = Lib.GetCameraUpVector();
		}
		public void Update() {
			if ( this.ModifiedAngles ) {
				Lib.SetCameraPositionAndTargetAndUpVec( Position, Target, UpperDirection );
			}
		}
	}
}

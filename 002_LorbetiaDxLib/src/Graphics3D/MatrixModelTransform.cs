/*
 * Holds a whole matrix for a model: SetMatrix marks it modified, and PlaceModel applies it and
 * clears the flag.
 */
namespace Lorbetia.DxLib.Graphics3D
{
	public class MatrixModelTransform : IModelTransform
	{
		private Lib.Matrix matrix;

		public void SetMatrix(Lib.Matrix mat)
		{
			matrix = mat;
			Modified = true;
		}
		public void PlaceModel(Model model)
		{
			Lib.MV1SetMatrix(model.Handle, matrix);
			Modified = false;
		}

		public bool Modified
		{
			get;
			set;
		}
	}
}

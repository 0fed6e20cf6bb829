/*
 * Owns one native model handle, either loaded from a file or duplicated from another model, and
 * throws when the library returns -1. Once the handle exists, SetupMembers builds the material and
 * frame lists and makes the model visible. Draw pushes the transform only when it reports a
 * change, then draws.
 */
namespace Lorbetia.DxLib.Graphics3D
{
	public class Model : System.IDisposable, IDrawer
	{
		public int Handle { get; protected set; }

		public Model(string filename)
		{
			FileName = filename;
			if ((Handle = Lib.MV1LoadModel(filename)) == -1)
			{
				throw new System.Exception(string.Format("モデル {0} を読み込めませんでした。", filename));
			}
			// Must follow the handle check, since Materials, Frames and Visible all use Handle.
			SetupMembers();
		}
		
		private void SetupMembers()
		{
			Materials = new Materials(this);
			Frames = new Frames(this);
			Visible = true;
		}

		public Model(Model original)
		{
			FileName = original.FileName;
			if ((Handle = Lib.MV1DuplicateModel(original.Handle)) == -1)
			{
				throw new System.Exception("モデルの複製に失敗しました。");
			}
			SetupMembers();
		}

		~Model()
		{
			Dispose();
		}

		public void Dispose()
		{
			Lib.MV1DeleteModel(Handle);
			System.GC.SuppressFinalize(this);
		}

		public string FileName { get; private set; }
		public IModelTransform Transform { get; set; }

		public void Draw()
		{
			if (Transform != null && Transform.Modified)
			{
				Transform.PlaceModel(this);
			}
			Lib.MV1DrawModel(Handle);
		}

		public Materials Materials { get; private set; }
		public Frames Frames { get; private set; }
		public bool Visible
		{
			get
			{
				// The library reports visibility as an int; any nonzero value counts as visible.
				return (Lib.MV1GetVisible(Handle) != 0);
			}
			set
			{
				Lib.MV1SetVisible(Handle, (value ? 1 : 0));
			}
		}
	}
}

/*
 * Wraps one material of a loaded model: each property reads or writes straight through the native
 * library, passing the owning model's handle and this material's index, so values are never cached
 * here and a change takes effect on the model at once.
 */
namespace Lorbetia.DxLib.Graphics3D
{
	public class Material : IndexedHandle<Model>
	{
		public Lib.ColorF Ambient
		{
			get
			{
				return Lib.MV1GetMaterialAmbColor(Handle.Handle, Index);
			}
			set
			{
				Lib.MV1SetMaterialAmbColor(Handle.Handle, Index, value);
			}
		}

		public Lib.ColorF Diffuse
		{
			get
			{
				return Lib.MV1GetMaterialDifColor(Handle.Handle, Index);
			}
			set
			{
				Lib.MV1SetMaterialDifColor(Handle.Handle, Index, value);
			}
		}

		public Lib.ColorF Specular
		{
			get
			{
				return Lib.MV1GetMaterialSpcColor(Handle.Handle, Index);
			}
			set
			{
				Lib.MV1SetMaterialSpcColor(Handle.Handle, Index, value);
			}
		}

		public float SpecularPower
		{
			get
			{
				return Lib.MV1GetMaterialSpcPower(Handle.Handle, Index);
			}
			set
			{
				Lib.MV1SetMaterialSpcPower(Handle.Handle, Index, value);
			}
		}

		public Lib.ColorF Emissive
		{
			get
			{
				return Lib.MV1GetMaterialEmiColor(Handle.Handle, Index);
			}
			set
			{
				Lib.MV1SetMaterialEmiColor(Handle.Handle, Index, value);
			}
		}
	}
}

/*
 * Places a model from a position, a Z axis and Y axis with a twist, and a per-axis scale. Every
 * setter raises Modified, so the next Model.Draw calls PlaceModel, which sends all three settings
 * to the library and clears the flag.
 */
using Lorbetia.DxLib;

namespace Lorbetia.DxLib.Graphics3D
{
	public class PosZYAxisModelTransform : IModelTransform
	{
		private Lib.Vector pos;
		private Lib.Vector zaxis;
		private Lib.Vector yaxis;
		private float twist;
		private Lib.Vector size;

		public Lib.Vector Position
		{
			get
			{
				return this.pos;
			}
			set
			{
				this.pos = value;
				this.Modified = true;
			}
		}
		public Lib.Vector ZAxis
		{
			get
			{
				return this.zaxis;
			}
			set
			{
				this.zaxis = value;
				this.Modified = true;
			}
		}
		public Lib.Vector YAxis
		{
			get
			{
				return this.yaxis;
			}
			set
			{
				this.yaxis = value;
				this.Modified = true;
			}
		}
		public float Twist
		{
			get
			{
				return this.twist;
			}
			set
			{
				this.twist = value;
				this.Modified = true;
			}
		}
		public Lib.Vector Size
		{
			get
			{
				return this.size;
			}
			set
			{
				this.size = value;
				this.Modified = true;
			}
		}

		public bool Modified
		{
			get;
			set;
		}


		public void PlaceModel(Model model)
		{
			Lib.MV1SetPosition(model.Handle, this.pos);
			Lib.MV1SetRotationZYAxis(model.Handle, this.zaxis, this.yaxis, this.twist);
			Lib.MV1SetScale(model.Handle, this.size);

			this.Modified = false;
		}


		/// <summary>
		/// Defaults are the identity placement: origin, Z axis (0,0,1), Y axis (0,1,0), no twist,
		/// scale 1 on every axis. Modified starts false, so a new transform is not applied until
		/// some property is set.
		/// </summary>
		public PosZYAxisModelTransform()
		{
			this.pos = new Lib.Vector() { x = 0, y = 0, z = 0 };
			this.zaxis = new Lib.Vector() { x = 0, y = 0, z = 1 };
			this.yaxis = new Lib.Vector() { x = 0, y = 1, z = 0 };
			this.twist = 0;
			this.size = new Lib.Vector() { x = 1, y = 1, z = 1 };

			this.Modified = false;
		}
	}
}

/*
 * Models one snowflake whose position, velocity, acceleration and rate of change of acceleration
 * are stored per axis in xlist and ylist, at indices 0 to 3. Initialize draws random values for
 * the motion and picks a spawn point on an edge that is chosen from the signs of the starting
 * accelerations. Each Move call steps all three orders by a tenth of their rates. The flake
 * disables itself once it is more than 100px outside the 800×600 area. The static ActiveYukiCount
 * follows how many instances are currently enabled.
 */
using System.Collections.Generic;
using Lorbetia.DxLib.Graphics2D;

namespace Lorbetia._201x.MiniGame.YukiYoke
{
	class Yuki
	{
		private RotateGraphDrawerF drawer;

		/// <summary>
		/// Index 0 is the position, 1 the velocity, 2 the acceleration and 3 its rate of change. X
		/// and Y also push index 0 to the drawer.
		/// </summary>
		private float[] xlist;
		private float[] ylist;

		public DxLib.IDrawer Drawer
		{
			get { return drawer; }
		}

		public static int ActiveYukiCount { get; private set; }

		static Yuki()
		{
			Yuki.ActiveYukiCount = 0;
		}

		public Yuki(Graph g)
		{
			this.drawer = new RotateGraphDrawerF(g)
			{
				X = 0,
				Y = 0,
				Translation = true,
				ExtendRate = 1
			};
			xlist = new float[4];
			ylist = new float[4];

			// enabled is already false here, so this adds zero to ActiveYukiCount and only syncs
			// the drawer.
			this.Enabled = false;
		}

		private bool enabled;

		public bool Enabled
		{
			get { return enabled; }
			// The count changes only on a real transition: false→true adds 1, true→false subtracts
			// 1, and setting the same value again adds 0.
			set
			{
				// ゆきの量を調節
				Yuki.ActiveYukiCount += (value ? 1 : 0) - (enabled ? 1 : 0);

				enabled = this.drawer.Enabled = value;
			}
		}

		public float X
		{
			get { return xlist[0]; }
			set { this.drawer.X = value; this.xlist[0] = value; }
		}

		public float Y
		{
			get { return ylist[0]; }
			set { this.drawer.Y = value; this.ylist[0] = value; }
		}

		public float VX
		{
			get { return xlist[1]; }
			set { this.xlist[1] = value; }
		}

		public float VY
		{
			get { return ylist[1]; }
			set { this.ylist[1] = value; }
		}

		public float AX
		{
			get { return xlist[2]; }
			set { this.xlist[2] = value; }
		}

		public float AY
		{
			get { return ylist[2]; }
			set { this.ylist[2] = value; }
		}

		public float AAX
		{
			get { return xlist[3]; }
			set { this.xlist[3] = value; }
		}

		public float AAY
		{
			get { return ylist[3]; }
			set { this.ylist[3] = value; }
		}

		public double R
		{
			get { return this.drawer.Angle; }
			set { this.drawer.Angle = value; }
		}


		public double VR { get; set; }


		public void Initialize(IEnumerator<float> rnd)
		{
			// Each Pop consumes one random value in this fixed order, and the ternary pops only
			// once. AAX lies in [-0.25,0.25), and AX gets the opposite sign with a magnitude up to
			// 8, so the rate-of-change term bends the acceleration back over time.
			AAX = (rnd.Pop() - 0.5f) / 2;
			AX = (AAX > 0 ? -rnd.Pop() : rnd.Pop()) * 8;
			VX = rnd.Pop() * 2 - 1;
			AAY = (rnd.Pop() - 0.5f) / 2;
			AY = (AAY > 0 ? -rnd.Pop() : rnd.Pop()) * 8;
			VY = rnd.Pop() * 2 - 1;

			VR = (rnd.Pop() - 0.5) / 16;

			float type = rnd.Pop();

			// The starting acceleration signs pick the spawn region. For example, with AX>0 and
			// AY>0 the flake starts on the left edge in the upper half (type>0.5) or on the top
			// edge in the left half.
			if (AX > 0)
			{
				// 右
				if (AY > 0)
				{
					// 下
					if (type > 0.5)
					{
						// 横に出現
						X = 0;
						Y = rnd.Pop() * 300;
					}
					else
					{
						// 縦に出現
						X = rnd.Pop() * 400;
						Y = 0;
					}
				}
				else
				{
					// 上
					if (type > 0.5)
					{
						// 横に出現
						X = 0;
						Y = rnd.Pop() * 300 + 300;
					}
					else
					{
						// 縦に出現
						X = rnd.Pop() * 400;
						Y = 600;
					}
				}
			}
			else
			{
				// 左
				if (AY > 0)
				{
					// 下
					if (type > 0.5)
					{
						// 横に出現
						X = 800;
						Y = rnd.Pop() * 300;
					}
					else
					{
						// 縦に出現
						X = rnd.Pop() * 400 + 400;
						Y = 0;
					}
				}
				else
				{
					// 上
					if (type > 0.5)
					{
						// 横に出現
						X = 800;
						Y = rnd.Pop() * 300 + 300;
					}
					else
					{
						// 縦に出現
						X = rnd.Pop() * 400 + 400;
						Y = 600;
					}
				}
			}

			this.Enabled = true;
		}


		public void Move()
		{
			// Position is updated before velocity, and velocity before acceleration, so each order
			// uses the previous frame's value of the order above it.
			X += VX / 10;
			VX += AX / 10;
			AX += AAX / 10;
			Y += VY / 10;
			VY += AY / 10;
			AY += AAY / 10;

			R += VR;

			// The 100px margin lets a flake leave the screen fully before it is returned to the
			// pool.
			if (X < -100 || 900 < X || Y < -100 || 700 < Y)
				Enabled = false;
		}
	}
}

/*
 * Tracks a mouse-following marker whose Temperature is stored in thousandths of a degree: 30000 is
 * shown as 30.0℃. Each Move call adds the distance the mouse travelled plus one, then caps the
 * value at 30000. Collisions elsewhere lower the value, and at zero the marker freezes and shows a
 * restart message. The drawing is one composite of a circle, two leader lines, a backing rectangle
 * and a text label. Move repositions these parts on every call, so that the label stays on screen
 * near the window edges.
 */
using System;
using System.Collections.Generic;

using Lorbetia.DxLib;
using Lorbetia.DxLib.Graphics2D;
using Lorbetia.DxLib.Graphics2D.Shape;
using static Lorbetia.DxLib.Lib;
using System.Windows.Forms;

namespace Lorbetia._201x.MiniGame.YukiYoke
{
	class Player
	{
		public const int PlayerRadius = 16;

		DrawerList<int> drawerList;
		Circle circle;
		LineList lines;
		Rectangle rect;
		StringDrawer str;
		LINEDATA[] lineArray;



		/// <summary>
		/// 体温。init = 30000。
		/// 理想体温 36.5。修正数値 1000。
		/// </summary>
		public int Temperature { get; set; }

		/// <summary>
		/// 描画要素
		/// </summary>
		public IDrawer Drawer
		{
			get
			{
				return drawerList;
			}
		}

		public Player()
		{
			if (drawerList == null)
			{
				// The shapes are also kept in fields while the initializer runs, so that Move can
				// update them later. The two leader lines are changed only through lineArray,
				// which is the array handed to LineList.
				this.drawerList = new DrawerList<int>
				{
					List =
					{
						{ 0, this.circle=new Circle{
							Radius=PlayerRadius,
							Border=true,
							BorderColor=new Color { R=100,G=50,B=50},
							Fill=true,
							FillColor = new Color { R=150,G=120,B=100}
						} },

						{ 1, this.lines=new LineList(lineArray=new LINEDATA[2]) },

						{ 2, this.rect=new Rectangle
						{
							Border=true,
							BorderColor= new Color{R=128,B=128,G=128},
							Fill=true,
							FillColor=new Color{R=0,G=0,B=0},
							Width=96,
							Height=PlayerRadius
						} },

						{ 3, this.str = new StringDrawer
						{
							Color=new Color{R=255,G=255,B=255},
							EdgeColor= new Color{R=64,G=128,B=128}
						} }
					}
				};

				lineArray[0] = new LINEDATA
				{
					color=new Color { R = 255, G=255 , B=255 },
				};

				lineArray[1] = new LINEDATA
				{
					color = new Color { R = 255, G=255,B=255 },
				};
			}

			// 座標初期化
			Reset();
		}


		/// <summary>
		/// X座標
		/// </summary>
		public int X { get; private set; }

		/// <summary>
		/// Y座標
		/// </summary>
		public int Y { get; private set; }

		/// <summary>
		/// リセットします
		/// </summary>
		public void Reset()
		{
			// Only the temperature is reset; X and Y keep the last mouse position.
			Temperature = 30000;
		}

		public void Move()
		{
			// The clamp at zero is what GameMain.Run tests with == 0 to offer a restart, and X and
			// Y stop updating until then.
			if (Temperature <= 0)
			{
				str.Text = "Game Over. Click to restart";
				Temperature = 0;
			}
			else
			{
				int x, y;

				// マウスの座標を知る
				// 原因不明だけど受け取る値が負の値になるから補正
				if (Program.DxLib.Form != null)
				{
					var p = Program.DxLib.Form.PointToClient(Control.MousePosition);
					x = p.X;
					y = p.Y;

					// The client coordinates are clamped to the 800×600 play area. So a pointer
					// outside the window counts as being at the nearest edge.
					if (x < 0) x = 0;
					else if (x > 800) x = 800;
					if (y < 0) y = 0;
					else if (y > 600) y = 600;
				}
				else
				{
					// When there is no Form, the library's own mouse query is used and its
					// coordinates are not clamped.
					Lib.GetMousePoint(out x, out y);
				}

				// This is the squared distance from the previous position. For example, moving
				// from (100,100) to (130,140) gives 900+1600=2500, whose square root 50 adds
				// 0.05℃.
				int d = (X - x) * (X - x) + (Y - y) * (Y - y);

				Temperature += (int)Math.Sqrt(d);

				this.X = x;
				this.Y = y;

				Temperature += 1;

				if (Temperature > 30000) Temperature = 30000;

				// Dividing by 1000.0 turns the fixed-point value into degrees, so 30000 displays
				// as "30.0℃" and 12345 displays as "12.3℃".
				str.Text = string.Format("{0:0.0}℃", Temperature / 1000.0);
			}

			circle.X = X;
			circle.Y = Y;

			int width = str.GetDrawWidth();
			// l puts the elbow to the right of the marker when the label would not fit on its
			// left. t puts it below the marker when it is within 64px of the top. r makes the
			// label run rightward from the elbow.
			bool l = X < (48 + width);
			bool t = Y < 64;
			bool r = X < (width - 48);

			rect.Width = width;

			lineArray[0].x1 = X;
			lineArray[0].y1 = Y;
			lineArray[0].x2 = X + (l ? 48 : -48);
			lineArray[0].y2 = Y + (t ? 48 : -48);

			lineArray[1].x1 = X + (l ? 48 : -48);
			lineArray[1].y1 = Y + (t ? 48 : -48);
			lineArray[1].x2 = X + (l ? 48 : -48) + (r ? width : -width);
			lineArray[1].y2 = Y + (t ? 48 : -48);

			// Worked example: width 60, X=500, Y=300 gives l, t and r all false. The elbow is then
			// at (452,252), the label runs left to 392, and the box top is 252-16=236.
			rect.Left = str.X = X + (l ? 48 : -48) - (r ? 0 : width);
			rect.Top = str.Y = Y + (t ? 48 : -48) - PlayerRadius;

			// At 30000 this gives (150,125,100), and at 0 it gives (0,0,100). The divisors keep R
			// and G within a byte for the capped range.
			circle.FillColor = new Color { R = (byte)(Temperature / 200), G=(byte)(Temperature/240), B=100 };
		}
	}
}

// Stand-in for the DxLib game library, a Windows-only native library (renderer, input devices,
// sound) that cannot run here. It offers only the members that 002_LorbetiaDxLib and
// 001_Lorbetia201x call: 2D drawing with System.Drawing into bitmaps shown in the game's window,
// keyboard and mouse from that window, and plain handles and state for sound (each play prints
// "play <file>"), movies, 3D models, camera, fonts and shaders. Nothing 3D is drawn.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Lorbetia.DxLib {
	public static class Lib {
		public const int TRUE = 1;
		public const int FALSE = 0;
		public const int DX_SCREEN_BACK = -2;
		public const int DX_PLAYTYPE_NORMAL = 0;
		public const int DX_PLAYTYPE_BACK = 1;
		public const int DX_BLENDMODE_NOBLEND = 0;
		public const int DX_BLENDMODE_ALPHA = 1;
		public const int DX_GRAPH_FILTER_MONO = 0;
		public const int DX_GRAPH_FILTER_GAUSS = 1;
		public const int DX_GRAPH_FILTER_DOWN_SCALE = 2;
		public const int DX_GRAPH_FILTER_BRIGHT_CLIP = 3;
		public const int DX_GRAPH_FILTER_HSB = 4;
		public const int DX_GRAPH_FILTER_INVERT = 5;
		public const int DX_GRAPH_FILTER_LEVEL = 6;

		public struct Vector {
			public float x, y, z;
		}
		public struct ColorF {
			public float r, g, b, a;
		}
		public struct Matrix {
		}
		public struct LINEDATA {
			public int x1, y1, x2, y2;
			public int color;
		}
		public struct Vertex2DShader {
		}

		#region 状態
		static readonly object sync = new object();
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static int nextHandle = 1;
		static Dictionary<int, Bitmap> graphs = new Dictionary<int, Bitmap>();
		static Dictionary<int, Graphics> canvases = new Dictionary<int, Graphics>();
		static Dictionary<int, SoundState> sounds = new Dictionary<int, SoundState>();
		static Dictionary<int, MovieState> movies = new Dictionary<int, MovieState>();
		static Dictionary<int, ModelState> models = new Dictionary<int, ModelState>();
		static HashSet<int> fonts = new HashSet<int>();
		static HashSet<int> shaders = new HashSet<int>();
		static HashSet<Keys> keys = new HashSet<Keys>();
		static int mouseButtons;

		static Form window;
		static bool ownWindow;
		static bool running;
		static int screenWidth = 640, screenHeight = 480, refreshRate = 60;
		static int drawScreen = DX_SCREEN_BACK;
		static Color background = Color.Black;
		static int blendMode, blendParam = 255;
		static int brightR = 255, brightG = 255, brightB = 255;
		static int vsync;
		static bool windowMode;
		/// <summary>
		/// There is no display device: the stand-in display runs at 60 Hz, and only full screen
		/// switches it to the rate given to SetGraphMode.
		/// </summary>
		const int DisplayRefreshRate = 60;
		static double nextFlip;
		static Vector cameraPosition, cameraTarget, cameraUp = new Vector { y = 1 };
		static Font font;

		class SoundState {
			public string File;
			public bool Playing;
			public int Volume = 255, Pan;
		}
		class MovieState {
			public bool Playing;
			public int Position;
		}
		class ModelState {
			public int Visible = TRUE, Frames, Materials;
			public Dictionary<string, object> Values = new Dictionary<string, object>();
		}

		/// <summary>
		/// Holds the library's one re-entrant lock until it is disposed.
		/// </summary>
		public static IDisposable Lock() {
			Monitor.Enter( sync );
			return new Unlocker();
		}
		class Unlocker : IDisposable {
			bool done;
			public void Dispose() {
				if ( done ) return;
				done = true;
				Monitor.Exit( sync );
			}
		}

		static int NewHandle() => nextHandle++;
		/// <summary>
		/// Changes the state kept for a handle; -1 when the handle is unknown.
		/// </summary>
		static int Change<T>( Dictionary<int, T> table, int hnd, Action<T> act ) {
			lock ( sync ) {
				T state;
				if ( !table.TryGetValue( hnd, out state ) ) return -1;
				act( state );
				return 0;
			}
		}
		static string LocalPath( string file ) => file.Replace( '\\', Path.DirectorySeparatorChar );
		#endregion

		#region 初期化と終了
		public static int ChangeWindowMode( int flag ) {
			lock ( sync ) {
				windowMode = flag != FALSE;
				return 0;
			}
		}
		/// <summary>
		/// No log file is written whatever the flag is, while DxLib writes its log file unless this
		/// call turns it off.
		/// </summary>
		public static int SetOutApplicationLogValidFlag( int flag ) => 0;
		public static int SetMultiThreadFlag( int flag ) => 0;
		/// <summary>
		/// The colour bit depth is ignored here; GetScreenBitDepth keeps giving 32, where DxLib
		/// reports the depth the screen was set to.
		/// </summary>
		public static int SetGraphMode( int width, int height, int colorBitDepth, int rate ) {
			lock ( sync ) {
				screenWidth = width;
				screenHeight = height;
				refreshRate = rate;
				return 0;
			}
		}
		public static int SetUserWindow( IntPtr handle ) {
			lock ( sync ) {
				window = Control.FromHandle( handle ) as Form;
				ownWindow = false;
				return 0;
			}
		}
		/// <summary>
		/// Opens a plain window of the graph-mode size when no window was handed in.
		/// </summary>
		public static int DxLib_Init() {
			lock ( sync ) {
				if ( window == null ) {
					// Full screen is never entered: this window always has the graph-mode size,
					// even after ChangeWindowMode(FALSE), which in DxLib makes the library run
					// full screen.
					window = new Form { ClientSize = new Size( screenWidth, screenHeight ), FormBorderStyle = FormBorderStyle.FixedSingle, MaximizeBox = false };
					window.FormClosed += ( o, e ) => running = false;
					ownWindow = true;
					window.Show();
				}
				window.KeyPreview = true;
				window.KeyDown += ( o, e ) => { lock ( sync ) keys.Add( e.KeyCode ); };
				window.KeyUp += ( o, e ) => { lock ( sync ) keys.Remove( e.KeyCode ); };
				window.Deactivate += ( o, e ) => { lock ( sync ) { keys.Clear(); mouseButtons = 0; } };
				window.MouseDown += ( o, e ) => { lock ( sync ) mouseButtons |= MouseBit( e.Button ); };
				window.MouseUp += ( o, e ) => { lock ( sync ) mouseButtons &= ~MouseBit( e.Button ); };
				graphs[DX_SCREEN_BACK] = NewBitmap( screenWidth, screenHeight, false );
				drawScreen = DX_SCREEN_BACK;
				running = true;
				return 0;
			}
		}
		/// <summary>
		/// Frees every handle; a second call does nothing.
		/// </summary>
		public static int DxLib_End() {
			lock ( sync ) {
				if ( !running && window == null ) return 0;
				running = false;
				foreach ( var g in canvases.Values ) g.Dispose();
				foreach ( var b in graphs.Values ) b.Dispose();
				canvases.Clear();
				graphs.Clear();
				sounds.Clear();
				movies.Clear();
				models.Clear();
				fonts.Clear();
				shaders.Clear();
				keys.Clear();
				mouseButtons = 0;
				var w = window;
				window = null;
				if ( ownWindow && w != null && !w.InvokeRequired ) w.Close();
				return 0;
			}
		}
		/// <summary>
		/// 0 while the library runs, -1 after DxLib_End, once its own window is closed, or once
		/// its window is gone.
		/// </summary>
		public static int ProcessMessage() {
			if ( ownWindow && running ) Application.DoEvents();
			lock ( sync ) {
				return running && !window.IsDisposed ? 0 : -1;
			}
		}
		#endregion

		#region 時間と画面情報
		public static int GetNowCount() => ( int )clock.ElapsedMilliseconds;
		public static long GetNowHiPerformanceCount() => clock.ElapsedTicks * 1000000 / Stopwatch.Frequency;
		public static int GetRefreshRate() {
			lock ( sync ) return windowMode ? DisplayRefreshRate : refreshRate;
		}
		/// <summary>
		/// Fixed at 32 whatever SetGraphMode was given, unlike DxLib, which reports the depth the
		/// screen actually uses.
		/// </summary>
		public static int GetScreenBitDepth() => 32;
		public static int SetWaitVSyncFlag( int flag ) {
			lock ( sync ) {
				vsync = flag;
				return 0;
			}
		}
		public static int GetWaitVSyncFlag() {
			lock ( sync ) return vsync;
		}
		#endregion

		#region 描画先
		public static int SetBackgroundColor( int r, int g, int b ) {
			lock ( sync ) {
				background = Color.FromArgb( r, g, b );
				return 0;
			}
		}
		public static int MakeScreen( int width, int height, int useAlphaChannel = FALSE ) {
			lock ( sync ) {
				int hnd = NewHandle();
				graphs[hnd] = NewBitmap( width, height, useAlphaChannel != FALSE );
				return hnd;
			}
		}
		public static int SetDrawScreen( int drawScreen ) {
			lock ( sync ) {
				if ( !graphs.ContainsKey( drawScreen ) ) return -1;
				Lib.drawScreen = drawScreen;
				return 0;
			}
		}
		public static int ClearDrawScreen() {
			lock ( sync ) {
				var g = Canvas( drawScreen );
				if ( g != null ) g.Clear( background );
				return 0;
			}
		}
		/// <summary>
		/// Shows the back buffer in the window; with the vsync flag set it first waits for the next
		/// tick of the refresh rate.
		/// </summary>
		public static int ScreenFlip() {
			double wait;
			lock ( sync ) {
				if ( vsync == 0 ) {
					wait = 0;
				} else {
					double period = 1000.0 / GetRefreshRate(), now = clock.Elapsed.TotalMilliseconds;
					if ( nextFlip < now - period ) nextFlip = now;
					wait = nextFlip - now;
					nextFlip += period;
				}
			}
			if ( wait > 0 ) Thread.Sleep( ( int )Math.Ceiling( wait ) );
			return ScreenCopy();
		}
		public static int ScreenCopy() {
			lock ( sync ) {
				Bitmap back;
				if ( window == null || window.IsDisposed || !graphs.TryGetValue( DX_SCREEN_BACK, out back ) ) return -1;
				using ( var g = window.CreateGraphics() ) {
					g.DrawImageUnscaled( back, 0, 0 );
				}
				return 0;
			}
		}
		#endregion

		#region 描画状態
		public static int SetDrawBlendMode( int blendMode, int blendParam ) {
			lock ( sync ) {
				Lib.blendMode = blendMode;
				Lib.blendParam = blendParam;
				return 0;
			}
		}
		public static int GetDrawBlendMode( out int blendMode, out int blendParam ) {
			lock ( sync ) {
				blendMode = Lib.blendMode;
				blendParam = Lib.blendParam;
				return 0;
			}
		}
		public static int SetDrawBright( int redBright, int greenBright, int blueBright ) {
			lock ( sync ) {
				brightR = redBright;
				brightG = greenBright;
				brightB = blueBright;
				return 0;
			}
		}
		public static int GetDrawBright( out int red, out int green, out int blue ) {
			lock ( sync ) {
				red = brightR;
				green = brightG;
				blue = brightB;
				return 0;
			}
		}
		public static int GetColor( int red, int green, int blue ) => ( red & 255 ) << 16 | ( green & 255 ) << 8 | ( blue & 255 );
		public static int GetColor2( int color, out int red, out int green, out int blue ) {
			red = ( color >> 16 ) & 255;
			green = ( color >> 8 ) & 255;
			blue = color & 255;
			return 0;
		}
		/// <summary>
		/// Opacity of the current blend mode; modes other than alpha draw plainly.
		/// </summary>
		static int Alpha => blendMode == DX_BLENDMODE_ALPHA ? Math.Max( 0, Math.Min( 255, blendParam ) ) : 255;
		static Color ToColor( int color ) {
			return Color.FromArgb( Alpha, ( ( color >> 16 ) & 255 ) * brightR / 255, ( ( color >> 8 ) & 255 ) * brightG / 255, ( color & 255 ) * brightB / 255 );
		}
		#endregion

		#region 図形と文字
		public static int DrawBox( int x1, int y1, int x2, int y2, int color, int fillFlag ) {
			lock ( sync ) {
				var g = Canvas( drawScreen );
				if ( g == null ) return -1;
				if ( fillFlag != FALSE ) {
					using ( var b = new SolidBrush( ToColor( color ) ) ) g.FillRectangle( b, x1, y1, x2 - x1, y2 - y1 );
				} else {
					using ( var p = new Pen( ToColor( color ) ) ) g.DrawRectangle( p, x1, y1, x2 - x1 - 1, y2 - y1 - 1 );
				}
				return 0;
			}
		}
		public static int DrawCircle( int x, int y, int r, int color, int fillFlag ) {
			lock ( sync ) {
				var g = Canvas( drawScreen );
				if ( g == null ) return -1;
				if ( fillFlag != FALSE ) {
					using ( var b = new SolidBrush( ToColor( color ) ) ) g.FillEllipse( b, x - r, y - r, r * 2, r * 2 );
				} else {
					using ( var p = new Pen( ToColor( color ) ) ) g.DrawEllipse( p, x - r, y - r, r * 2, r * 2 );
				}
				return 0;
			}
		}
		public static int DrawTriangle( int x1, int y1, int x2, int y2, int x3, int y3, int color, int fillFlag ) {
			lock ( sync ) {
				var g = Canvas( drawScreen );
				if ( g == null ) return -1;
				var points = new[] { new Point( x1, y1 ), new Point( x2, y2 ), new Point( x3, y3 ) };
				if ( fillFlag != FALSE ) {
					using ( var b = new SolidBrush( ToColor( color ) ) ) g.FillPolygon( b, points );
				} else {
					using ( var p = new Pen( ToColor( color ) ) ) g.DrawPolygon( p, points );
				}
				return 0;
			}
		}
		/// <summary>
		/// Draws num lines from the array whose first element is passed.
		/// </summary>
		public static unsafe int DrawLineSet( out LINEDATA lineData, int num ) {
			lock ( sync ) {
				fixed ( LINEDATA* lines = &lineData ) {
					var g = Canvas( drawScreen );
					if ( g == null ) return -1;
					for ( int i = 0; i < num; i++ ) {
						using ( var p = new Pen( ToColor( lines[i].color ) ) ) g.DrawLine( p, lines[i].x1, lines[i].y1, lines[i].x2, lines[i].y2 );
					}
				}
				return 0;
			}
		}
		static Font DefaultFont => font ?? ( font = new Font( FontFamily.GenericSansSerif, 16, GraphicsUnit.Pixel ) );
		public static int DrawString( int x, int y, string str, int color, int edgeColor = 0 ) {
			lock ( sync ) {
				var g = Canvas( drawScreen );
				if ( g == null || str == null ) return -1;
				if ( edgeColor != 0 ) {
					using ( var b = new SolidBrush( ToColor( edgeColor ) ) ) {
						for ( int dx = -1; dx <= 1; dx++ )
							for ( int dy = -1; dy <= 1; dy++ )
								if ( dx != 0 || dy != 0 ) g.DrawString( str, DefaultFont, b, x + dx, y + dy );
					}
				}
				using ( var b = new SolidBrush( ToColor( color ) ) ) g.DrawString( str, DefaultFont, b, x, y );
				return 0;
			}
		}
		public static int GetDrawStringWidth( string str, int strLen, int verticalFlag ) {
			lock ( sync ) {
				var g = Canvas( DX_SCREEN_BACK );
				if ( g == null || strLen <= 0 ) return 0;
				return ( int )Math.Ceiling( g.MeasureString( str.Substring( 0, strLen ), DefaultFont ).Width );
			}
		}
		/// <summary>
		/// The name, size, thickness and type are ignored and the handle only marks that it exists;
		/// DxLib builds a font from these values.
		/// </summary>
		public static int CreateFontToHandle( string fontName, int size, int thick, int fontType ) {
			lock ( sync ) {
				int hnd = NewHandle();
				fonts.Add( hnd );
				return hnd;
			}
		}
		public static int DeleteFontToHandle( int fontHandle ) {
			lock ( sync ) return fonts.Remove( fontHandle ) ? 0 : -1;
		}
		#endregion

		#region 画像
		static Bitmap NewBitmap( int width, int height, bool alpha ) {
			var bmp = new Bitmap( width, height, PixelFormat.Format32bppArgb );
			if ( !alpha ) {
				using ( var g = Graphics.FromImage( bmp ) ) g.Clear( Color.Black );
			}
			return bmp;
		}
		static Bitmap ReadImage( string fileName ) {
			try {
				using ( var img = new Bitmap( LocalPath( fileName ) ) ) {
					var bmp = new Bitmap( img.Width, img.Height, PixelFormat.Format32bppArgb );
					using ( var g = Graphics.FromImage( bmp ) ) g.DrawImage( img, 0, 0, img.Width, img.Height );
					return bmp;
				}
			} catch ( Exception ) {
				return null;
			}
		}
		static Graphics Canvas( int hnd ) {
			Graphics g;
			if ( canvases.TryGetValue( hnd, out g ) ) return g;
			Bitmap bmp;
			if ( !graphs.TryGetValue( hnd, out bmp ) ) return null;
			return canvases[hnd] = Graphics.FromImage( bmp );
		}
		public static int LoadGraph( string fileName ) {
			lock ( sync ) {
				var bmp = ReadImage( fileName );
				if ( bmp == null ) return -1;
				int hnd = NewHandle();
				graphs[hnd] = bmp;
				return hnd;
			}
		}
		/// <summary>
		/// Cuts the sheet into tiles, row by row, and writes allNum handles from the element passed
		/// on.
		/// </summary>
		public static unsafe int LoadDivGraph( string fileName, int allNum, int xNum, int yNum, int xSize, int ySize, out int handleBuf ) {
			lock ( sync ) {
				fixed ( int* handles = &handleBuf ) {
					var sheet = ReadImage( fileName );
					for ( int i = 0; i < allNum; i++ ) handles[i] = -1;
					if ( sheet == null ) return -1;
					using ( sheet ) {
						for ( int i = 0; i < allNum; i++ ) {
							var rect = new System.Drawing.Rectangle( i % xNum * xSize, i / xNum * ySize, xSize, ySize );
							rect.Intersect( new System.Drawing.Rectangle( 0, 0, sheet.Width, sheet.Height ) );
							if ( rect.Width <= 0 || rect.Height <= 0 ) continue;
							int hnd = NewHandle();
							graphs[hnd] = sheet.Clone( rect, PixelFormat.Format32bppArgb );
							handles[i] = hnd;
						}
					}
				}
				return 0;
			}
		}
		public static int DerivationGraph( int srcX, int srcY, int width, int height, int srcGraphHandle ) {
			lock ( sync ) {
				Bitmap src;
				if ( !graphs.TryGetValue( srcGraphHandle, out src ) ) return -1;
				var rect = new System.Drawing.Rectangle( srcX, srcY, width, height );
				rect.Intersect( new System.Drawing.Rectangle( 0, 0, src.Width, src.Height ) );
				if ( rect.Width <= 0 || rect.Height <= 0 ) return -1;
				int hnd = NewHandle();
				graphs[hnd] = src.Clone( rect, PixelFormat.Format32bppArgb );
				return hnd;
			}
		}
		public static int DeleteGraph( int grHandle, int logicalFlag ) {
			lock ( sync ) {
				Graphics g;
				if ( canvases.TryGetValue( grHandle, out g ) ) {
					g.Dispose();
					canvases.Remove( grHandle );
				}
				Bitmap bmp;
				if ( graphs.TryGetValue( grHandle, out bmp ) ) {
					bmp.Dispose();
					graphs.Remove( grHandle );
				}
				return movies.Remove( grHandle ) || bmp != null ? 0 : -1;
			}
		}
		/// <summary>
		/// The image is left as it is.
		/// </summary>
		public static int GraphFilter( int grHandle, int filterType, params int[] args ) {
			// The filter type and its arguments are ignored and only the handle is checked, unlike
			// DxLib, which changes the pixels of the image.
			lock ( sync ) return graphs.ContainsKey( grHandle ) ? 0 : -1;
		}
		/// <summary>
		/// Draws an image into the destination points with the current blend and bright; with
		/// transFlag set, black is transparent.
		/// </summary>
		static int DrawImage( int grHandle, int transFlag, Action<Graphics, Bitmap, ImageAttributes> draw ) {
			lock ( sync ) {
				Bitmap bmp;
				var g = Canvas( drawScreen );
				if ( g == null || !graphs.TryGetValue( grHandle, out bmp ) || grHandle == drawScreen ) return -1;
				using ( var attr = new ImageAttributes() ) {
					attr.SetColorMatrix( new ColorMatrix { Matrix00 = brightR / 255f, Matrix11 = brightG / 255f, Matrix22 = brightB / 255f, Matrix33 = Alpha / 255f } );
					if ( transFlag != FALSE ) attr.SetColorKey( Color.Black, Color.Black );
					draw( g, bmp, attr );
				}
				return 0;
			}
		}
		public static int DrawGraph( int x, int y, int grHandle, int transFlag ) {
			return DrawGraphF( x, y, grHandle, transFlag );
		}
		public static int DrawGraphF( float xf, float yf, int grHandle, int transFlag ) {
			return DrawImage( grHandle, transFlag, ( g, bmp, attr ) =>
				g.DrawImage( bmp, new[] { new PointF( xf, yf ), new PointF( xf + bmp.Width, yf ), new PointF( xf, yf + bmp.Height ) }, new RectangleF( 0, 0, bmp.Width, bmp.Height ), GraphicsUnit.Pixel, attr ) );
		}
		public static int DrawExtendGraph( int x1, int y1, int x2, int y2, int grHandle, int transFlag ) {
			return DrawImage( grHandle, transFlag, ( g, bmp, attr ) =>
				g.DrawImage( bmp, new System.Drawing.Rectangle( x1, y1, x2 - x1, y2 - y1 ), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, attr ) );
		}
		/// <summary>
		/// Draws the image centred on (x, y), scaled by extRate and turned by angle radians.
		/// </summary>
		public static int DrawRotaGraphF( float xf, float yf, double extRate, double angle, int grHandle, int transFlag ) {
			return DrawImage( grHandle, transFlag, ( g, bmp, attr ) => {
				var state = g.Save();
				g.TranslateTransform( xf, yf );
				g.RotateTransform( ( float )( angle * 180 / Math.PI ) );
				g.ScaleTransform( ( float )extRate, ( float )extRate );
				g.DrawImage( bmp, new System.Drawing.Rectangle( -bmp.Width / 2, -bmp.Height / 2, bmp.Width, bmp.Height ), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, attr );
				g.Restore( state );
			} );
		}
		#endregion

		#region 入力
		static int MouseBit( MouseButtons b ) {
			return b == MouseButtons.Left ? 1 : b == MouseButtons.Right ? 2 : b == MouseButtons.Middle ? 4 : 0;
		}
		static readonly Dictionary<Keys, int> padBits = new Dictionary<Keys, int> {
			{ Keys.Down, 0x1 }, { Keys.Left, 0x2 }, { Keys.Right, 0x4 }, { Keys.Up, 0x8 },
			{ Keys.Z, 0x10 }, { Keys.X, 0x20 }, { Keys.C, 0x40 }, { Keys.A, 0x80 },
			{ Keys.S, 0x100 }, { Keys.D, 0x200 }, { Keys.Q, 0x400 }, { Keys.W, 0x800 },
			{ Keys.Escape, 0x1000 }, { Keys.Space, 0x2000 },
		};
		/// <summary>
		/// The keys held in the window as pad bits, when inputType carries the keyboard flag 0x1000;
		/// there is no pad device.
		/// </summary>
		public static int GetJoypadInputState( int inputType ) {
			lock ( sync ) {
				int state = 0;
				if ( ( inputType & 0x1000 ) == 0 ) return state;
				foreach ( var k in keys ) {
					int bit;
					if ( padBits.TryGetValue( k, out bit ) ) state |= bit;
				}
				return state;
			}
		}
		public static int CheckHitKeyAll() {
			// Only keys held in this window count, and the result is how many are held; DxLib by
			// default also counts pad buttons and mouse clicks.
			lock ( sync ) return keys.Count;
		}
		public static int GetMouseInput() {
			lock ( sync ) return mouseButtons;
		}
		public static int GetMousePoint( out int xBuf, out int yBuf ) {
			lock ( sync ) {
				var p = window == null ? Control.MousePosition : window.PointToClient( Control.MousePosition );
				xBuf = p.X;
				yBuf = p.Y;
				return 0;
			}
		}
		#endregion

		#region 音声
		public static int LoadSoundMem( string fileName, int bufferNum = 3 ) {
			lock ( sync ) {
				var path = LocalPath( fileName );
				// Only the file's existence is checked and its contents are never read, so a file
				// DxLib could not decode still gets a handle here.
				if ( !File.Exists( path ) ) return -1;
				int hnd = NewHandle();
				sounds[hnd] = new SoundState { File = path };
				return hnd;
			}
		}
		public static int DeleteSoundMem( int soundHandle ) {
			lock ( sync ) return sounds.Remove( soundHandle ) ? 0 : -1;
		}
		/// <summary>
		/// There is no sound device: a play is one line "play &lt;file&gt;" on standard output, and the
		/// sound counts as playing until it is stopped.
		/// </summary>
		public static int PlaySoundMem( int soundHandle, int playType, int topPositionFlag ) {
			// playType and topPositionFlag are ignored and the call returns at once, whereas DxLib
			// with DX_PLAYTYPE_NORMAL returns only once the sound has finished.
			return Change( sounds, soundHandle, s => {
				s.Playing = true;
				Console.Out.WriteLine( "play " + s.File );
				Console.Out.Flush();
			} );
		}
		public static int StopSoundMem( int soundHandle ) => Change( sounds, soundHandle, s => s.Playing = false );
		public static int CheckSoundMem( int soundHandle ) {
			lock ( sync ) {
				SoundState s;
				if ( !sounds.TryGetValue( soundHandle, out s ) ) return -1;
				return s.Playing ? TRUE : FALSE;
			}
		}
		public static int CheckStreamSoundMem( int soundHandle ) => CheckSoundMem( soundHandle );
		public static int SetVolumeSoundMem( int volumePal, int soundHandle ) => Change( sounds, soundHandle, s => s.Volume = volumePal );
		public static int SetPanSoundMem( int panPal, int soundHandle ) => Change( sounds, soundHandle, s => s.Pan = panPal );
		#endregion

		#region 動画
		/// <summary>
		/// The handle goes into movies only, not graphs, so DrawGraph on it fails with -1, while in
		/// DxLib a movie handle is a graphic handle that shows the current frame.
		/// </summary>
		public static int OpenMovieToGraph( string fileName ) {
			lock ( sync ) {
				if ( !File.Exists( LocalPath( fileName ) ) ) return -1;
				int hnd = NewHandle();
				movies[hnd] = new MovieState();
				return hnd;
			}
		}
		public static int PlayMovieToGraph( int graphHandle ) => Change( movies, graphHandle, m => m.Playing = true );
		public static int PauseMovieToGraph( int graphHandle ) => Change( movies, graphHandle, m => m.Playing = false );
		public static int SeekMovieToGraph( int graphHandle, int time ) => Change( movies, graphHandle, m => m.Position = time );
		/// <summary>
		/// The position changes only through SeekMovieToGraph; playing never advances it, where
		/// DxLib reports the current playback time.
		/// </summary>
		public static int TellMovieToGraph( int graphHandle ) {
			lock ( sync ) {
				MovieState m;
				return movies.TryGetValue( graphHandle, out m ) ? m.Position : -1;
			}
		}
		public static int GetMovieStateToGraph( int graphHandle ) {
			lock ( sync ) {
				MovieState m;
				if ( !movies.TryGetValue( graphHandle, out m ) ) return -1;
				return m.Playing ? 1 : 0;
			}
		}
		#endregion

		#region シェーダ
		public static int LoadPixelShader( string fileName ) {
			lock ( sync ) {
				if ( !File.Exists( LocalPath( fileName ) ) ) return -1;
				int hnd = NewHandle();
				shaders.Add( hnd );
				return hnd;
			}
		}
		public static int DeleteShader( int shaderHandle ) {
			lock ( sync ) return shaders.Remove( shaderHandle ) ? 0 : -1;
		}
		/// <summary>
		/// Only the handle is checked; no shader takes part in any drawing here.
		/// </summary>
		public static int SetUsePixelShader( int shaderHandle ) {
			lock ( sync ) return shaders.Contains( shaderHandle ) ? 0 : -1;
		}
		public static int SetUseTextureToShader( int stageIndex, int graphHandle ) {
			lock ( sync ) return graphs.ContainsKey( graphHandle ) ? 0 : -1;
		}
		#endregion

		#region カメラ
		public static Vector GetCameraPosition() {
			lock ( sync ) return cameraPosition;
		}
		public static Vector GetCameraTarget() {
			lock ( sync ) return cameraTarget;
		}
		public static Vector GetCameraUpVector() {
			lock ( sync ) return cameraUp;
		}
		public static int SetCameraPositionAndTargetAndUpVec( Vector position, Vector target, Vector up ) {
			lock ( sync ) {
				cameraPosition = position;
				cameraTarget = target;
				cameraUp = up;
				return 0;
			}
		}
		#endregion

		#region モデル
		/// <summary>
		/// Keeps a handle for a model file; the frame and material counts are the Object chunks and
		/// the Material count of a Metasequoia document. Models are not drawn.
		/// </summary>
		public static int MV1LoadModel( string fileName ) {
			lock ( sync ) {
				var path = LocalPath( fileName );
				if ( !File.Exists( path ) ) return -1;
				var model = new ModelState();
				foreach ( var line in File.ReadAllLines( path ) ) {
					var words = line.Trim().Split( ' ' );
					int n;
					if ( words[0] == "Object" ) model.Frames++;
					else if ( words[0] == "Material" && words.Length > 1 && int.TryParse( words[1], out n ) ) model.Materials = n;
				}
				int hnd = NewHandle();
				models[hnd] = model;
				return hnd;
			}
		}
		public static int MV1DuplicateModel( int srcMHandle ) {
			lock ( sync ) {
				ModelState src;
				if ( !models.TryGetValue( srcMHandle, out src ) ) return -1;
				int hnd = NewHandle();
				models[hnd] = new ModelState { Frames = src.Frames, Materials = src.Materials, Values = new Dictionary<string, object>( src.Values ) };
				return hnd;
			}
		}
		public static int MV1DeleteModel( int mHandle ) {
			lock ( sync ) return models.Remove( mHandle ) ? 0 : -1;
		}
		static ModelState Model( int mHandle ) {
			ModelState m;
			return models.TryGetValue( mHandle, out m ) ? m : null;
		}
		static int Set( int mHandle, string key, object value ) => Change( models, mHandle, m => m.Values[key] = value );
		static T Get<T>( int mHandle, string key ) {
			lock ( sync ) {
				var m = Model( mHandle );
				object v;
				return m != null && m.Values.TryGetValue( key, out v ) ? ( T )v : default( T );
			}
		}
		public static int MV1DrawModel( int mHandle ) {
			lock ( sync ) return Model( mHandle ) == null ? -1 : 0;
		}
		public static int MV1DrawFrame( int mHandle, int frameIndex ) {
			lock ( sync ) {
				var m = Model( mHandle );
				return m == null || frameIndex < 0 || frameIndex >= m.Frames ? -1 : 0;
			}
		}
		public static int MV1GetFrameNum( int mHandle ) {
			lock ( sync ) {
				var m = Model( mHandle );
				return m == null ? -1 : m.Frames;
			}
		}
		public static int MV1GetMaterialNum( int mHandle ) {
			lock ( sync ) {
				var m = Model( mHandle );
				return m == null ? -1 : m.Materials;
			}
		}
		public static int MV1SetVisible( int mHandle, int visibleFlag ) => Change( models, mHandle, m => m.Visible = visibleFlag );
		public static int MV1GetVisible( int mHandle ) {
			lock ( sync ) {
				var m = Model( mHandle );
				return m == null ? -1 : m.Visible;
			}
		}
		public static int MV1SetMatrix( int mHandle, Matrix matrix ) => Set( mHandle, "Matrix", matrix );
		public static int MV1SetPosition( int mHandle, Vector position ) => Set( mHandle, "Position", position );
		public static int MV1SetScale( int mHandle, Vector scale ) => Set( mHandle, "Scale", scale );
		public static int MV1SetRotationZYAxis( int mHandle, Vector zAxisDirection, Vector yAxisDirection, float zAxisTwistRotate ) {
			lock ( sync ) {
				if ( Set( mHandle, "ZAxis", zAxisDirection ) != 0 ) return -1;
				Set( mHandle, "YAxis", yAxisDirection );
				return Set( mHandle, "Twist", zAxisTwistRotate );
			}
		}
		public static int MV1SetMaterialAmbColor( int mHandle, int materialIndex, ColorF color ) => Set( mHandle, "Amb" + materialIndex, color );
		/// <summary>
		/// Until a colour is set for this material, this gives default(ColorF), not the colour read
		/// from the model file as DxLib does; the same holds for the other material getters below.
		/// </summary>
		public static ColorF MV1GetMaterialAmbColor( int mHandle, int materialIndex ) => Get<ColorF>( mHandle, "Amb" + materialIndex );
		public static int MV1SetMaterialDifColor( int mHandle, int materialIndex, ColorF color ) => Set( mHandle, "Dif" + materialIndex, color );
		public static ColorF MV1GetMaterialDifColor( int mHandle, int materialIndex ) => Get<ColorF>( mHandle, "Dif" + materialIndex );
		public static int MV1SetMaterialSpcColor( int mHandle, int materialIndex, ColorF color ) => Set( mHandle, "Spc" + materialIndex, color );
		public static ColorF MV1GetMaterialSpcColor( int mHandle, int materialIndex ) => Get<ColorF>( mHandle, "Spc" + materialIndex );
		public static int MV1SetMaterialEmiColor( int mHandle, int materialIndex, ColorF color ) => Set( mHandle, "Emi" + materialIndex, color );
		public static ColorF MV1GetMaterialEmiColor( int mHandle, int materialIndex ) => Get<ColorF>( mHandle, "Emi" + materialIndex );
		public static int MV1SetMaterialSpcPower( int mHandle, int materialIndex, float power ) => Set( mHandle, "SpcPower" + materialIndex, power );
		public static float MV1GetMaterialSpcPower( int mHandle, int materialIndex ) => Get<float>( mHandle, "SpcPower" + materialIndex );
		#endregion
	}
}

/*
 * Starts the DX library, optionally inside its own fixed-size WinForms window, and runs the frame
 * loop. Modes are set before DxLib_Init, and the camera, the root Drawer list and the draw-target
 * stack are built after it. Each pass of Run clears the screen, raises MainLoop, draws the Drawer
 * tree and presents the frame. Run stops when the library reports a quit or StopFlag is set.
 */
using System;
using System.Collections.Generic;
using Lorbetia.DxLib.Graphics3D;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace Lorbetia.DxLib {
	public class Core : IDisposable {
		public int WindowHeight { get; private set; }
		public int WindowWidth { get; private set; }
		public int TickCount { get; private set; }
		/// <summary>
		/// The bottom entry is the back buffer pushed by the constructor, and the top matches the
		/// target last set through this class.
		/// </summary>
		private Stack<int> drawScreenStack;
		/// <summary>
		/// Coreクラスを初期化します。
		/// </summary>
		/// <param name="windowMode">ウィンドウモードにするか。falseの場合フルスクリーンになります。</param>
		/// <param name="icon">ウィンドウアイコンを指定します。</param>
		/// <param name="refreshRate">スクリーンの垂直同期周波数を指定します。</param>
		/// <param name="logging">ログファイルを出力するか。</param>
		public Core( bool windowMode = false, Icon icon = null, int windowHeight = 480, int windowWidth = 640, int colorDepth = -1, int refreshRate = 60, bool logging = false ) {
			if ( windowMode ) {
				Lib.ChangeWindowMode( 1 );
				this.Form = new DxLibForm( this, windowWidth, windowHeight, icon );
				Lib.SetUserWindow( this.Form.Handle );
				this.Form.Show();
			}
			// A colorDepth of -1 uses the current screen bit depth.
			Lib.SetGraphMode( windowWidth, windowHeight, colorDepth == -1 ? Lib.GetScreenBitDepth() : colorDepth, refreshRate );
			Lib.SetOutApplicationLogValidFlag( logging ? 1 : 0 );
			Lib.SetMultiThreadFlag( 1 );//一応マルチスレッド対応モードにしておく
			this.WindowHeight = windowHeight;
			this.WindowWidth = windowWidth;
			// A nonzero result aborts construction with an exception.
			if ( Lib.DxLib_Init() != 0 ) {
				throw new Exception( "DXライブラリの初期化に失敗。" );
			}
			Lib.SetDrawScreen( Lib.DX_SCREEN_BACK );
			// Built after initialisation because Camera reads the library's current camera state.
			this.Camera = new Camera();
			this.RefreshRate = Lib.GetRefreshRate();
			Drawer = new DrawerList<double>();
			this.drawScreenStack = new Stack<int>();
			PushDrawScreen( Lib.DX_SCREEN_BACK );
		}
		public Form Form { get; private set; }
		~Core() { Dispose(); }
		public void Dispose() {
			Lib.DxLib_End();
			GC.SuppressFinalize( this );
		}
		public void SetBackgroundColor( int r, int g, int b ) {
			Lib.SetBackgroundColor( r, g, b );
		}
		public bool AutoClearScreen { get; set; }
		public ScreenUpdateMode UpdateMode { get; set; }
		public int RefreshRate { get; private set; }
		public bool Vsync {
			get { return Lib.GetWaitVSyncFlag() > 0; }
			set { Lib.SetWaitVSyncFlag( value ? 1 : 0 ); }
		}
		public bool FrameSkip { get; set; }
		public DrawerList<double> Drawer { get; private set; }

		public void PushDrawScreen( int hnd ) {
			this.drawScreenStack.Push( hnd );
			Lib.SetDrawScreen( hnd );
		}
		/// <summary>
		/// Must pair with an earlier push; popping the seeded back-buffer entry empties the stack,
		/// and Peek then throws.
		/// </summary>
		public void PopDrawScreen() {
			this.drawScreenStack.Pop();
			Lib.SetDrawScreen( this.drawScreenStack.Peek() );
		}
		public void Run() {
			TickCount = 0;
			// StopFlag is set when the window closes, or by caller code.
			while ( Lib.ProcessMessage() == 0 && !StopFlag ) {
				if ( AutoClearScreen ) {
					Lib.ClearDrawScreen();
				}
				// Reset each frame so that MainLoop can skip presenting just this frame.
				this.FrameSkip = false;
				// With no subscriber this throws NullReferenceException, so attach a handler
				// before calling Run.
				MainLoop(); //アプリケーション側の処理
				this.Drawer.Draw();
				if ( !FrameSkip ) {
					// Any UpdateMode other than Copy or Flip presents nothing.
					if ( UpdateMode == ScreenUpdateMode.Copy ) {
						Lib.ScreenCopy();
					} else if ( UpdateMode == ScreenUpdateMode.Flip ) {
						Lib.ScreenFlip();
					}
				}
				//イベント系のデフォルトを実行
				if ( this.Form != null ) {
					Application.DoEvents();
				}
				TickCount++;
			}
			// Cleared on exit so that a later Run call does not stop at once.
			StopFlag = false;
		}
		public bool StopFlag { get; set; }
		public event ThreadStart MainLoop;
		public Camera Camera { get; private set; }
		public string WindowTitle {
			// Form exists only in window mode, so reading or writing the title in full screen
			// throws here.
			get { return this.Form.Text; }
			set { this.Form.Text = value; }
		}
		//ネストクラス
		class DxLibForm : Form {
			private Core core;
			public DxLibForm( Core c, int width, int height, Icon icon ) {
				this.core = c;
				this.ClientSize = new System.Drawing.Size() {
					Height = height,
					Width = width
				};
				this.WindowState = FormWindowState.Normal;
				this.FormBorderStyle = FormBorderStyle.FixedSingle;
				this.MaximizeBox = false;
				this.Icon = icon;
			}
			protected override void OnClosed( EventArgs e ) {
				this.core.StopFlag = true;
				base.OnClosed( e );
			}
			protected override void OnMove( EventArgs e ) {
				base.OnMove( e );
			}
		}
	}
}

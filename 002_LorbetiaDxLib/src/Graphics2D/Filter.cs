/*
 * Image filters as parameter objects: each nested subclass stores its settings, and Apply forwards
 * them with its filter constant to Lib.GraphFilter on the given graph's handle. Constructors that
 * take a size setting reject values outside the allowed set with ArgumentException.
 */
using System;

namespace Lorbetia.DxLib.Graphics2D {
	public abstract class Filter {
		/// <summary>
		/// These values reach the library unchanged through the int cast in BlightnessClip.Apply.
		/// </summary>
		public enum BrightnessClipType { Less = 2, Greater = 5 }
		/// <summary>
		/// Relative is 0 and Absolute is 1, passed through the int cast in HSB.Apply.
		/// </summary>
		public enum HueType { Relative, Absolute }
		public class Monochrome : Filter {
			public int Cr { get; set; }
			public int Cb { get; set; }
			public Monochrome( int cr, int cb ) {
				Cr = cr; Cb = cb;
			}
			public override void Apply( Graph graph ) {
				Lib.GraphFilter( graph.Handle, Lib.DX_GRAPH_FILTER_MONO, Cr, Cb );
			}
		}
		public class Gauss : Filter {
			public int PixelWidth { get; set; }
			public int Param { get; set; }
			public Gauss( int pixelWidth, int param ) {
				// Only 8, 16 or 32 pass; the check runs only in this constructor, so later writes
				// to PixelWidth reach the library unchecked.
				switch ( pixelWidth ) {
					case 8: case 16: case 32: PixelWidth = pixelWidth; break;
					default: throw new ArgumentException( "8, 16, 32のいずれかのみ指定できます。", "pixelWidth" );
				}
				Param = param;
			}
			public override void Apply( Graph graph ) {
				Lib.GraphFilter( graph.Handle, Lib.DX_GRAPH_FILTER_GAUSS, PixelWidth, Param );
			}
		}
		public class DownScale : Filter {
			public int SizeDiv { get; set; }
			public DownScale( int sizediv ) {
				switch ( sizediv ) {
					// Only 2, 4 or 8 pass; as with Gauss, the property setter does not repeat the
					// check.
					case 2: case 4: case 8: SizeDiv = sizediv; break;
					default: throw new ArgumentException( "2, 4, 8のいずれかのみ指定できます。", "sizediv" );
				}
			}
			public override void Apply( Graph graph ) {
				Lib.GraphFilter( graph.Handle, Lib.DX_GRAPH_FILTER_DOWN_SCALE, SizeDiv );
			}
		}
		public class BlightnessClip : Filter {
			public BrightnessClipType Type { get; set; }
			public byte Param { get; set; }
			public bool FillEnable { get; set; }
			public Color FillColor { get; set; }
			public byte FillAlpha { get; set; }
			/// <summary>
			/// Leaves fill off: FillEnable is false, FillColor has code 0 and FillAlpha is 0.
			/// </summary>
			public BlightnessClip( BrightnessClipType type, byte param ) { Type = type; Param = param; }
			public BlightnessClip( BrightnessClipType type, byte param, bool fillEnable, Color fillColor, byte fillAlpha ) {
				Type = type;
				Param = param;
				FillEnable = fillEnable;
				FillColor = fillColor;
				FillAlpha = fillAlpha;
			}
			public override void Apply( Graph graph ) {
				// FillColor converts implicitly to its packed code, and FillEnable becomes 1 or 0.
				Lib.GraphFilter( graph.Handle, Lib.DX_GRAPH_FILTER_BRIGHT_CLIP, ( int )Type, Param, FillEnable ? 1 : 0, FillColor, FillAlpha );
			}
		}
		public class HSB : Filter {
			public HueType Type { get; set; }
			public int Hue { get; set; }
			public int Saturation { get; set; }
			public int Bright { get; set; }
			public HSB( HueType hueType, int hue, int saturation, int bright ) {
				Type = hueType;
				Hue = hue;
				Saturation = saturation;
				Bright = bright;
			}
			public override void Apply( Graph graph ) {
				Lib.GraphFilter( graph.Handle, Lib.DX_GRAPH_FILTER_HSB, ( int )Type, Hue, Saturation, Bright );
			}
		}
		public class Invert : Filter {
			public override void Apply( Graph graph ) {
				Lib.GraphFilter( graph.Handle, Lib.DX_GRAPH_FILTER_INVERT );
			}
		}
		public class Level : Filter {
			public byte SrcMin { get; set; }
			public byte SrcMax { get; set; }
			public int Gamma { get; set; }
			public byte DestMin { get; set; }
			public byte DestMax { get; set; }
			/// <summary>
			/// Gamma comes last here, but Apply sends it third, between the source and destination
			/// bounds, in the order the call lists them.
			/// </summary>
			public Level( byte srcMin, byte srcMax, byte destMin, byte destMax, int gamma ) {
				SrcMin = srcMin; SrcMax = srcMax; DestMin = destMin; DestMax = destMax; Gamma = gamma;
			}
			public override void Apply( Graph graph ) {
				Lib.GraphFilter( graph.Handle, Lib.DX_GRAPH_FILTER_LEVEL, SrcMin, SrcMax, Gamma, DestMin, DestMax );
			}
		}
		public abstract void Apply( Graph graph );
	}

}

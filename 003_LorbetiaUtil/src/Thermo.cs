using System;
using System.Drawing;

namespace Lorbetia.Util {
	public static class Thermo{
		public static Color GetColor(double val){
			return GetSimpleColor(val).Color;
		}

		public static SimpleColor GetSimpleColor(double val){
			// This gives seven bands, each ramping one channel: black, blue, cyan, green, yellow,
			// red, magenta, white. For example, 0.5 becomes 3.5, giving (127,255,0).
			// A negative value becomes NaN, which no band takes, so it reaches the throw at the end.
			val = 0.0 <= val ? val * 7.0 : double.NaN;
			if(0.0 <= val && val < 1.0)
				return new SimpleColor(0,0,(int)(val*255.0));

			if(val <= 2)
			{
				--val;
				return new SimpleColor(0, (int)(val*255.0), 255);
			}
			if(val <= 3)
			{
				val -= 2;
				return new SimpleColor(0, 255, 255 - (int)(val*255.0));
			}
			if(val <= 4)
			{
				val -= 3;
				return new SimpleColor((int)(val*255.0), 255, 0);
			}
			if(val <= 5)
			{
				val -= 4;
				return new SimpleColor(255, 255 - (int)(val*255.0), 0);
			}
			if(val <= 6)
			{
				val -= 5;
				return new SimpleColor(255, 0, (int)(val*255.0));
			}
			if(val <= 7)
			{
				val -= 6;
				return new SimpleColor(255, (int)(val*255.0), 255);
			}
			// Reached for negative values, values above 1, and NaN.
			throw new ArgumentException("値は 0以上1以下でなければなりません。","val");
		}
		
		public static int GetInt(double val){
			return GetSimpleColor(val).Argb;
		}
	}

}

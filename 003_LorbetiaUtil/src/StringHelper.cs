/*
 * Extension helpers for text: Escape and Unescape convert tab, CR, VT, LF and backslash between
 * control characters and backslash sequences, ReadToken scans one token from a position, and
 * IndexToLineColumn maps an index to a line and column.
 */
using System;
using System.Linq;
using System.Text;

namespace Lorbetia.Util {
	public static class StringHelper{
		public static string Unescape(this string str){
			// The backslash pair is replaced first, so the text \\n ends as a backslash followed
			// by n rather than as a newline.
			StringBuilder builder = new StringBuilder(str);
			builder = builder.Replace(@"\\", "\uFFFF");//FFFFは文字ではない、全ビット1で表される値である。
			builder = builder.Replace(@"\t", "\t");
			builder = builder.Replace(@"\r", "\r");
			builder = builder.Replace(@"\v", "\v");
			builder = builder.Replace(@"\n", "\n");
			builder = builder.Replace("\uFFFF", "\\");
			return builder.ToString();
		}

		public static string Escape(this string str) {
			StringBuilder builder = new StringBuilder(str);
			// Backslashes are set aside first so that the backslashes added by the later
			// replacements are not doubled.
			builder = builder.Replace(@"\", "\uFFFF");
			builder = builder.Replace("\n", @"\n");
			builder = builder.Replace("\v", @"\v");
			builder = builder.Replace("\r", @"\r");
			builder = builder.Replace("\t", @"\t");
			builder = builder.Replace("\uFFFF", @"\\");
			return builder.ToString();
		}

		/// <summary>
		/// Skips whitespace and returns null at the end of the text; otherwise it reads a quoted
		/// string including its closing quote, a number, a run of letters and digits, or a single
		/// other character, and leaves p just after it.
		/// </summary>
		public static string ReadToken(this string src, ref int p) {
			StringBuilder word = new StringBuilder();
			while (src.Length > p && Char.IsWhiteSpace(src[p]))
				p++;
			if (p == src.Length)
				return null;
	
			System.Predicate<char> chk = (c) => true;
			if (src[p] == '"')
				chk = (c) => { if (c == '"') { chk = (cc) => false; } return true; };
			else if (Char.IsDigit(src[p]) || src[p]=='.')
				chk = (c) => {
					// The first '.' wraps chk so that any later '.' ends the token: "12.5.3" reads
					// as "12.5".
					if (c=='.') {
						var oldchk = chk;
						chk= (cc) => cc!='.' && oldchk(cc);
					}
					return Char.IsDigit(c) || c=='.';
				};//二つ目の'.'は使用禁止
			else if (Char.IsLetter(src[p]))
				chk = (c) => Char.IsLetterOrDigit(c);
			else
				chk = (c) => false;
			// A leading '.' is passed to chk here because the do-while appends the first character
			// without checking it, so the rule against a second dot would otherwise never be set.
			if (src[p] == '.')
				chk(src[p]);

			do 
				word.Append(src[p++]);
			while (src.Length > p && chk(src[p]));

			return word.ToString();
		}

		/// <summary>
		/// Line and column are both 1-based. The nearer break counts, and an LF right after a CR is
		/// skipped with it, so for "ab\r\ncd" at index 5 CRLF counts as one break and the result is (2, 2).
		/// </summary>
		public static Tuple<int,int> IndexToLineColumn(this string src ,int index){
			int line=1;
			int p=0;
			while(true){
				int cr = src.IndexOf('\r',p , index-p);
				int lf = src.IndexOf('\n',p , index-p);
				int pos =(cr < 0 || (lf >= 0 && lf < cr)) ? lf : cr;
				if(pos < 0)break;
				line ++;
				p = pos + 1;
				if(pos == cr && lf == cr + 1)p++;
			}
			return new Tuple<int,int>(line, index-p+1);
		}
	}
}

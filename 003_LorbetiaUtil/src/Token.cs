using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Lorbetia.Util{
	public class Token<T>{
		public string Word{get;private set;}
		public int Index{get;private set;}
		public T Tag {get;private set;}

		/// <summary>
		/// The last element yielded is null, which marks the end, because the do-while yields
		/// before it tests.
		/// </summary>
		public static IEnumerator<Token<T>> Split(string str, IDictionary<string,T> dic)
		{
			StringBuilder sb = new StringBuilder(str);

			// Compiled patterns are cached for the length of one Split call.
			Dictionary<string,Regex> regexList = new Dictionary<string,Regex>();
			int p=0;
			Token<T> t;
			do yield return t=ReadToken(sb, dic, regexList, ref p);
			while(t!=null);
		}
		
		static Token<T> ReadToken(StringBuilder src, IDictionary<string,T> dic, IDictionary<string,Regex> regexList, ref int p) {
			while (src.Length > p && Char.IsWhiteSpace(src[p]))
				p++;
			if (p == src.Length)
				return null;
	
			Regex reg;
			int index = p;
			string data = src.ToString(p, src.Length - p);
			// Patterns are tried in dictionary order and the first non-empty match at p wins; p
			// advances by the match length.
			foreach(var kvp in dic){
				if (regexList.ContainsKey(kvp.Key))
					reg = regexList[kvp.Key];
				else{
					reg = new Regex(kvp.Key);
					regexList.Add(kvp.Key, reg);
				}
			
				Match m = reg.Match(data);
				if (m.Success && m.Index == 0 && m.Length > 0){
					p += m.Captures[0].Length;
					return new Token<T> { Word = m.Captures[0].Value, Index=index, Tag=kvp.Value  };
				}
			}
			// Text that no pattern matches falls back to StringHelper.ReadToken's character rules with
			// the default tag.
			int q = 0;
			string word = data.ReadToken(ref q);
			p += q;
			return new Token<T>{Word=word, Index=index, Tag=default(T)};
		}
	}
}

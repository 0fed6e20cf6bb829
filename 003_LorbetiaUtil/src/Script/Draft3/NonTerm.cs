namespace Lorbetia.Util.Script.Draft3
{
	/// <summary>
	/// Nonterminal numbers, the same as the numeric goto tables use.
	/// </summary>
	enum NonTerm
	{
		function_call = 0,
		L = 2,
		term_call = 3,
		expression = 6,
		S = 7,
		term = 10,
		T = 11,
	}
}

/*
 * Numbers the terminal tokens. eof is 0, and the rest run from 1 to 33 in ordinal alphabetical
 * order of their names.
 */
namespace Lorbetia.Util.Script.Draft3
{
public enum		Token			{
	eof = 0,
	And = 1,
	Boolean = 2,
	Break = 3,
	CBrace = 4,
	CBracket = 5,
	CParenthes = 6,
	Call = 7,
	Comma = 8,
	Continue = 9,
	Doller = 10,
	Else = 11,
	Equal = 12,
	Gt = 13,
	GtEq = 14,
	Ident = 15,
	If = 16,
	Integer = 17,
	Kleene = 18,
	Lt = 19,
	LtEq = 20,
	Minus = 21,
	Not = 22,
	NotEqual = 23,
	Number = 24,
	OBrace = 25,
	OBracket = 26,
	OParenthes = 27,
	Or = 28,
	Plus = 29,
	Repeat = 30,
	Semicolon = 31,
	Slash = 32,
	String = 33,
}
}

namespace Lorbetia.DxLib.Inputs
{
	///<summary>
	///入力を読み取るパッド
	///</summary>
	public enum PadInputType
	{
		///<summary>
		///パッド１
		///</summary>
		Pad1 = 1,
	}
}

namespace Lorbetia.DxLib.GraphDecorator
{
	///<summary>
	///ブレンドモードを表す
	///</summary>
	public enum BlendMode
	{
		///<summary>
		///なし
		///</summary>
		None = 0,
		///<summary>
		///加算
		///</summary>
		Add = 2,
		///<summary>
		///アルファ
		///</summary>
		Alpha = 1,
		///<summary>
		///描画先の色
		///</summary>
		DestColor = 8,
		///<summary>
		///描画先の色の反転
		///</summary>
		InvertDestColor = 9,
		///<summary>
		///描画元の色の反転
		///</summary>
		InvertSrcColor = 10,
		///<summary>
		///乗算
		///</summary>
		Multiply = 4,
		///<summary>
		///アルファ付き乗算
		///</summary>
		MultiplyA = 11,
		///<summary>
		///減算
		///</summary>
		Sub = 3,
		///<summary>
		///減算２
		///</summary>
		Sub2 = 5,
		///<summary>
		///XOR
		///</summary>
		Xor = 6,
	}
}

namespace Lorbetia.DxLib
{
	///<summary>
	///画面更新モード
	///</summary>
	public enum ScreenUpdateMode
	{
		///<summary>
		///裏画面になにも描画しない
		///</summary>
		Flip,
		///<summary>
		///描画した内容を残す
		///</summary>
		Copy,
		///<summary>
		///内容を自動的に更新しない
		///</summary>
		None,
	}

	///<summary>
	///使用する文字コードセット
	///</summary>
	public enum CharSet
	{
		/// <summary>
		/// Values are passed to the library as numbers, so they must not be renumbered.
		/// </summary>
		Default = 0,
		ShiftJIS = 1,
		Hangeul = 2,
		Big5 = 3,
		GB2312 = 4
	}

	///<summary>
	///作成するフォントタイプ
	///</summary>
	public enum FontType
	{
		Normal = 0,
		Edge = 1 << 0,
		Antialiasing = 1 << 1,
		/// <summary>
		/// Combines both flags: 1 | 2 gives 3.
		/// </summary>
		AntialiasingEdge = 1 << 0 | 1 << 1
	}
}

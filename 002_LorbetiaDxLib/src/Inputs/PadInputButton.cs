namespace Lorbetia.DxLib.Inputs
{
	using System;
	
	///<summary>
	///パッドボタンとキー
	///</summary>
	[Flags]
	public enum PadInputButton
	{
		///<summary>
		///↑
		///</summary>
		Up = 1 << 3,
		///<summary>
		///→
		///</summary>
		Right = 1 << 2,
		///<summary>
		///←
		///</summary>
		Left = 1 << 1,
		///<summary>
		///↓
		///</summary>
		Down = 1 << 0,
		///<summary>
		///ボタン１
		///</summary>
		Button01 = 1 << 4,
		///<summary>
		///ボタン２
		///</summary>
		Button02 = 1 << 5,
		///<summary>
		///ボタン３
		///</summary>
		Button03 = 1 << 6,
		///<summary>
		///ボタン４
		///</summary>
		Button04 = 1 << 7,
		///<summary>
		///ボタン５
		///</summary>
		Button05 = 1 << 8,
		///<summary>
		///ボタン６
		///</summary>
		Button06 = 1 << 9,
		///<summary>
		///ボタン７
		///</summary>
		Button07 = 1 << 10,
		///<summary>
		///ボタン８
		///</summary>
		Button08 = 1 << 11,
		///<summary>
		///ボタン９
		///</summary>
		Button09 = 1 << 12,
		///<summary>
		///ボタン１０
		///</summary>
		Button10 = 1 << 13,
		///<summary>
		///ボタン１１
		///</summary>
		Button11 = 1 << 14,
		///<summary>
		///ボタン１２
		///</summary>
		Button12 = 1 << 15,
		///<summary>
		///ボタン１３
		///</summary>
		Button13 = 1 << 16,
		///<summary>
		///ボタン１４
		///</summary>
		Button14 = 1 << 17,
		///<summary>
		///ボタン１５
		///</summary>
		Button15 = 1 << 18,
		///<summary>
		///ボタン１６
		///</summary>
		Button16 = 1 << 19,
		///<summary>
		///ボタン１７
		///</summary>
		Button17 = 1 << 20,
		///<summary>
		///ボタン１８
		///</summary>
		Button18 = 1 << 21,
		///<summary>
		///ボタン１９
		///</summary>
		Button19 = 1 << 22,
		///<summary>
		///ボタン２０
		///</summary>
		Button20 = 1 << 23,
		///<summary>
		///ボタン２１
		///</summary>
		Button21 = 1 << 24,
		///<summary>
		///ボタン２２
		///</summary>
		Button22 = 1 << 25,
		///<summary>
		///ボタン２３
		///</summary>
		Button23 = 1 << 26,
		///<summary>
		///ボタン２４
		///</summary>
		Button24 = 1 << 27,
		///<summary>
		///ボタン２５
		///</summary>
		Button25 = 1 << 28,
		///<summary>
		///ボタン２６
		///</summary>
		Button26 = 1 << 29,
		///<summary>
		///ボタン２７
		///</summary>
		Button27 = 1 << 30,
		///<summary>
		///ボタン２８
		///</summary>
		Button28 = 1 << 31,
		
		
		///<summary>
		///キーボードのＺ
		///</summary>
		KeyZ = 1 << 4,
		///<summary>
		///キーボードのＸ
		///</summary>
		KeyX = 1 << 5,
		///<summary>
		///キーボードのＣ
		///</summary>
		KeyC = 1 << 6,
		///<summary>
		///キーボードのＡ
		///</summary>
		KeyA = 1 << 7,
		///<summary>
		///キーボードのＳ
		///</summary>
		KeyS = 1 << 8,
		///<summary>
		///キーボードのＤ
		///</summary>
		KeyD = 1 << 9,
		///<summary>
		///キーボードのＱ
		///</summary>
		KeyQ = 1 << 10,
		///<summary>
		///キーボードのＷ
		///</summary>
		KeyW = 1 << 11,
		///<summary>
		///キーボードのＥｓｃ
		///</summary>
		KeyEsc = 1 << 12,
		///<summary>
		///キーボードのＳｐａｃｅ
		///</summary>
		KeySpace = 1 << 13,
	}
}

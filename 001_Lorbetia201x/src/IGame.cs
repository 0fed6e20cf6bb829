namespace Lorbetia._201x
{
    /// <summary>
    /// 201x.void_mainゲームインターフェイス
    /// </summary>
    public interface IGame
    {
        /// <summary>
        /// 初期化を行ないます
        /// </summary>
        void Initialize();

        /// <summary>
        /// ゲーム更新時に呼ばれます
        /// </summary>
        void Run();

        /// <summary>
        /// 終了処理を行ないます
        /// </summary>
        void Terminate();

        /// <summary>
        /// ゲームの設定情報を取得します
        /// </summary>
        /// <returns></returns>
        GameSettings GetGameSettings();
    }
}

/*
 * Entry point for the Snowdrops puzzle. The static constructor registers its name, description and
 * a factory; Initialize builds the Field and attaches its drawer to the program's root list at key
 * 0. Run then moves the cursor before letting the field's blocks act.
 */
using System.Collections.Generic;
using Lorbetia.DxLib;
using Lorbetia.DxLib.GraphDecorator;

namespace Lorbetia._201x.Snow
{
    /// <summary>
    /// 201x.void_main用GameMain
    /// </summary>
    public class GameMain : IGame
    {
        /// <summary>
        /// ゲーム情報
        /// </summary>
        public static GameInformation GameInfo { get; private set; }

        Field field;

        /// <summary>
        /// ゲーム更新時に呼ばれます
        /// </summary>
        public  void Run()
        {
            Cursor.Instance.Move();
            this.field.Move();
        }

        /// <summary>
        /// 初期化を行ないます
        /// </summary>
        public void Initialize()
        {
            // Initialize must come before Run, since the cursor reads Field's block array.
            this.field = Field.Instance;
            this.field.Initialize();
            Program.DxLib.Drawer.List[0] = this.field.Drawer;
        }

        /// <summary>
        /// 終了処理を行ないます
        /// </summary>
        public void Terminate()
        {

        }

        /// <summary>
        /// ゲームの設定情報を取得します
        /// </summary>
        /// <returns></returns>
        public GameSettings GetGameSettings()
        {
            return new GameSettings(800, 600, -1, true);
        }

        /// <summary>
        /// Runs once, before GameInfo is first read.
        /// </summary>
        static GameMain()
        {
            GameInfo = new GameInformation(
                "Snowdrops",
                "Snowdrops",
                "パズルゲーム(未完成)",
                () => { return new GameMain(); });
        }
    }
}

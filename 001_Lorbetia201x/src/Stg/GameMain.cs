/*
 * Entry point for the shooting game. The static constructor registers it with a factory, and
 * Initialize creates the player, pad input and model library and adds the player's drawer at key
 * 1. Run polls the pad, moves the player and stops the program when Button08 is pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorbetia.DxLib;
using Lorbetia.DxLib.Inputs;
using static Lorbetia.DxLib.Lib;

namespace Lorbetia._201x.Stg
{
    class GameMain : IGame
    {
        public static GameInformation GameInfo { get; private set; }

        /// <summary>
        /// A 400 px field offset by 200 px sits centred in the 800 px screen: 200 + 400 + 200 =
        /// 800.
        /// </summary>
        public const int GameFieldOffsetX = 200;
        public const int GameFieldOffsetY = 0;
        public const int GameFieldWidth = 400;
        public const int GameFieldHeight = 600;
        public const int ScreenWidth = 800;
        public const int ScreenHeight = 600;

        public Player Player { get; private set; }
        public EnemyList Enemies { get; private set; }

        public PadInput PadInput { get; private set; }
        public ModelLibrary Models { get; private set; }

        public void Initialize()
        {
            this.Player = new Player();
            this.PadInput = new PadInput(PadInputType.Pad1, true);
            this.Models = new ModelLibrary();

            Program.DxLib.SetBackgroundColor(0x33, 0x33, 0x33);
            Program.DxLib.Drawer.List.Add(1, this.Player.Drawer);
        }

        public void Run()
        {
            // The pad is updated before Player.Act, which reads it through this game object.
            this.PadInput.Update();
            this.Player.Act();

            if (this.PadInput.Check(PadInputButton.Button08))
            {
                Program.DxLib.StopFlag = true;
            }
        }

        public void Terminate()
        {

        }

        public GameSettings GetGameSettings()
        {
            // The game runs windowed unless one command-line argument equals fullscreen exactly.
            return new GameSettings(
                ScreenWidth, ScreenHeight, 24,
                !Environment.GetCommandLineArgs().Contains("fullscreen"), 60);
        }

        static GameMain()
        {
            GameInfo = new GameInformation(
                "Stg2011",
                "Shooting Game 2011",
                "しゅーてぃんぐげーむ",
                () => { return new GameMain(); });
        }
    }
}

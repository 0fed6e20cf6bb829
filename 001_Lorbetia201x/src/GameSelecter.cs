/*
 * Decides which game runs at startup. GetGame collects the built-in games plus plug-in games found
 * as DLLs under the Games folder. It then either starts the configured default game directly when
 * ForceStart is set, or shows this form so the user picks one. For a plug-in game, the current
 * directory is switched to its folder before its factory runs. GameInformation carries a game's
 * identifier, title, description and factory, and the private holder pairs it with its folder and
 * assembly for the list box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorbetia._201x.Properties;
using Lorbetia.DxLib;
using Lorbetia.Util;

namespace Lorbetia._201x {
    public class GameInformation {
        public string Identifier { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }
        public Func<IGame> GameStarter { get; private set; }

        public GameInformation(string id, string title, string desc, Func<IGame> starter) {
            this.Identifier = id;
            this.Title = title;
            this.Description = desc;
            this.GameStarter = starter;
        }

        /// <summary>
        /// These are placeholder texts, and GameStarter stays null.
        /// </summary>
        public GameInformation() {
            this.Identifier = "<NULL>";
            this.Title = "<No Title>";
            this.Description = "<NULL>";
            this.GameStarter = null;
        }
    }

    public class GameSelecter : Form {
        private System.ComponentModel.IContainer components;
        private ListBox GameList;
        private Label GameTitleLabel;
        private Label GameDescriptionLabel;
        private Button GameStartButton;

        /// <summary>
        /// Both are read once from application settings by the static constructor.
        /// </summary>
        static bool forceStart;
        static string defaultGame;

        static GameSelecter() {
            forceStart = Properties.Game.Default.ForceStart;
            defaultGame = Properties.Game.Default.DefaultGame;
        }

        private class GameInformationHolder {
            public GameInformation GameInfo {get; private set;}
            public string Path {get; private set;}
            public Assembly Assembly { get; private set; }

            public GameInformationHolder(GameInformation info, string path, Assembly assembly) {
                this.GameInfo = info;
                this.Path = path;
                this.Assembly = assembly;
            }
            /// <summary>
            /// Built-in games have no folder, so GetGame leaves the current directory unchanged for
            /// them.
            /// </summary>
            public GameInformationHolder(GameInformation info) {
                this.GameInfo = info;
                this.Path = null;
                this.Assembly = Assembly.GetExecutingAssembly();
            }

            public override string ToString() {
                return GameInfo.Title;
            }
        }

        /// <summary>
        /// Filled by InitializeGames, with built-ins first and then plug-ins. The form constructor
        /// reads it, so GetGame fills it before creating the form.
        /// </summary>
        static GameInformationHolder[] games;

        static void InitializeGames() {
            var built_in = new[] {
                new GameInformationHolder(Bm.GameMain.GameInfo),
                new GameInformationHolder(Snow.GameMain.GameInfo),
                new GameInformationHolder(Stg.GameMain.GameInfo),
                new GameInformationHolder(MiniGame.Castanet.GameMain.GameInfo),
                new GameInformationHolder(MiniGame.YukiYoke.GameMain.GameInfo),
            }; // must not empty

            IEnumerable<GameInformationHolder> holders = LoadAssemblies();

            var list = new List<GameInformationHolder>();
            list.AddRange(built_in);
            list.AddRange(holders);
            games = list.ToArray();
        }

        static IEnumerable<GameInformationHolder> LoadAssemblies() {
            // Creating the folder first keeps GetDirectories from throwing when the folder does
            // not exist yet.
            if (!Directory.Exists(Application.StartupPath+"\\Games"))
                Directory.CreateDirectory(Application.StartupPath+"\\Games");
            var games_dirs = Directory.GetDirectories(Application.StartupPath+"\\Games");
            var list = new List<GameInformationHolder>();

            foreach (string dir in games_dirs) {
                // Each plug-in folder must hold a DLL named after the folder, such as
                // Games\Foo\Foo.dll. Folders without one are skipped.
                string dllpath = dir + "\\" + Path.GetFileName(dir) + ".dll";
                if (!File.Exists(dllpath)) continue;
                // dllを読み込む
                var assembly = Assembly.LoadFrom(dllpath);
                foreach (var type in assembly.GetTypes()) { // Info型を探して、
                    // IsSubclassOf excludes GameInformation itself. A matching type needs a public
                    // parameterless constructor for the lookup below, and one DLL may add several
                    // games.
                    if (type.IsPublic && type.IsSubclassOf(typeof(GameInformation))) { // 見つかったら
                        var info = type.GetConstructor(Type.EmptyTypes).Invoke(null) as GameInformation; // ゲーム情報を作る
                        list.Add(new GameInformationHolder(info, dir, assembly));
                    }
                }
            }
            return list;
        }

        public GameSelecter() {
            InitializeComponent();
            GameList.Items.AddRange(games);
            // When a default identifier is configured, the matching game is preselected. FindIndex
            // gives -1 when nothing matches, which leaves no selection.
            if (String.IsNullOrEmpty(defaultGame)) {
                GameList.SelectedIndex = -1;
            }
            else {
                GameList.SelectedIndex = Array.FindIndex(games, g => g.GameInfo.Identifier == defaultGame);
            }
        }

        public static IGame GetGame(string[] args) {
            InitializeGames();
            GameInformation gameInfo = null;
            string path = null;
            // Auto-start throws when the configured identifier matches no game; it does not fall
            // back to the dialog.
            if (forceStart) {
                // AppSettingsの情報をもとに自動スタート
                var holder = games.FirstOrDefault(g => g.GameInfo.Identifier == defaultGame);
                if (holder == null) {
                    throw new InvalidOperationException("Game not found : " + defaultGame);
                }
                gameInfo = holder.GameInfo;
                path = holder.Path;
            }
            else {
                var gs = new GameSelecter();
                // Cancel, including closing the window, returns null. OK comes only from the start
                // button setting DialogResult.
                if (gs.ShowDialog() == DialogResult.Cancel) {
                    gs.Dispose();
                    return null;
                }
                gameInfo = gs.SelectedGame;
                path = gs.SelectedGamePath;
                gs.Dispose();
            }
            // This is set before the factory runs, so the new game already sees its own folder and
            // relative paths such as Resources\... resolve there.
            if (path != null) {
                Environment.CurrentDirectory = path;
            }
            return gameInfo.GameStarter();
        }

        public GameInformation SelectedGame { get; set; }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the list on the left, the title and description labels to its right, and the
        /// start button at the bottom right. The button is the AcceptButton, so Enter starts the
        /// selected game.
        /// </summary>
        private void InitializeComponent() {
            this.GameList = new System.Windows.Forms.ListBox();
            this.GameTitleLabel = new System.Windows.Forms.Label();
            this.GameDescriptionLabel = new System.Windows.Forms.Label();
            this.GameStartButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // GameList
            // 
            this.GameList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.GameList.DisplayMember = "Item1.Title";
            this.GameList.FormattingEnabled = true;
            this.GameList.IntegralHeight = false;
            this.GameList.ItemHeight = 12;
            this.GameList.Location = new System.Drawing.Point(12, 12);
            this.GameList.Name = "GameList";
            this.GameList.Size = new System.Drawing.Size(120, 203);
            this.GameList.TabIndex = 0;
            this.GameList.SelectedIndexChanged += new System.EventHandler(this.GameList_SelectedIndexChanged);
            // 
            // GameTitleLabel
            // 
            this.GameTitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GameTitleLabel.AutoSize = true;
            this.GameTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.GameTitleLabel.Location = new System.Drawing.Point(138, 12);
            this.GameTitleLabel.Name = "GameTitleLabel";
            this.GameTitleLabel.Size = new System.Drawing.Size(120, 12);
            this.GameTitleLabel.TabIndex = 1;
            this.GameTitleLabel.Text = "ゲームを選んでください";
            // 
            // GameDescriptionLabel
            // 
            this.GameDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GameDescriptionLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.GameDescriptionLabel.Location = new System.Drawing.Point(138, 24);
            this.GameDescriptionLabel.Name = "GameDescriptionLabel";
            this.GameDescriptionLabel.Size = new System.Drawing.Size(162, 191);
            this.GameDescriptionLabel.TabIndex = 2;
            this.GameDescriptionLabel.Text = "ここに説明が表示されます。";
            // 
            // GameStartButton
            // 
            this.GameStartButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.GameStartButton.Location = new System.Drawing.Point(225, 218);
            this.GameStartButton.Name = "GameStartButton";
            this.GameStartButton.Size = new System.Drawing.Size(75, 23);
            this.GameStartButton.TabIndex = 3;
            this.GameStartButton.Text = "起動";
            this.GameStartButton.UseVisualStyleBackColor = true;
            this.GameStartButton.Click += new System.EventHandler(this.GameStartButton_Click);
            // 
            // GameSelecter
            // 
            this.AcceptButton = this.GameStartButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 253);
            this.Controls.Add(this.GameStartButton);
            this.Controls.Add(this.GameDescriptionLabel);
            this.Controls.Add(this.GameTitleLabel);
            this.Controls.Add(this.GameList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "GameSelecter";
            this.Text = "201x ゲーム選択";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void GameList_SelectedIndexChanged(object sender, EventArgs e) {
            // Shows the selected game's title and description in the two labels.
            var holder = (sender as ListBox).SelectedItem as GameInformationHolder;

            this.GameTitleLabel.Text = holder.GameInfo.Title;
            this.GameDescriptionLabel.Text = holder.GameInfo.Description;
        }

        private void GameStartButton_Click(object sender, EventArgs e) {
            // With nothing selected, the click is ignored and the dialog stays open.
            if (GameList.SelectedItem == null) return;
            // Setting DialogResult closes the modal form once the handler returns, and ShowDialog
            // returns OK. GetGame then reads the two properties set next.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.SelectedGame = (GameList.SelectedItem as GameInformationHolder).GameInfo;
            this.SelectedGamePath = (GameList.SelectedItem as GameInformationHolder).Path;
        }

        public string SelectedGamePath { get; set; }
    }
}

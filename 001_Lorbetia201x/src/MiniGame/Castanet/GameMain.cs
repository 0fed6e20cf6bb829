/*
 * A castanet clicker game. Initialize loads red and blue models, adds them and a translucent black
 * overlay to the shared drawer list, aims the camera and loads the click sound. The models and the
 * sound are registered with one DisposeStack, which Terminate releases. Each Run call polls the
 * keyboard: a new key press snaps the red model's twist shut and plays the sound. While no key is
 * down, the twist opens back toward 0.3.
 */
using System.Collections.Generic;
using Lorbetia.DxLib;
using Lorbetia.DxLib.Sounds;
using Lorbetia.DxLib.Graphics2D;
using Lorbetia.DxLib.Graphics2D.Shape;
using Lorbetia.DxLib.Graphics3D;
using static Lorbetia.DxLib.Lib;
using Lorbetia.DxLib.GraphDecorator;
using Lorbetia.Util;

namespace Lorbetia._201x.MiniGame.Castanet {
    class GameMain : IGame {
        #region GameInfo

        /// <summary>
        /// Set by the static constructor and read by the game selector's built-in list. Its factory
        /// makes a fresh GameMain on each call.
        /// </summary>
        public static GameInformation GameInfo { get; private set; }

        const string Description =
@"カスタネット音ゲー
(土日スレ投下予定だった作品)

カスタネットのモデルに気合いを入れすぎた感がある。
(とはいえ実質作業時間は1時間かかってないんだけど)

なんか音出してかちかち言わせたら週末が過ぎていたので、そのままフェードアウトとかそういう感じ。
(スペースボタンで鳴らす)
";

        static GameMain() {
            GameInfo = new GameInformation("Castanet", "かちかちマニア", Description, () => new GameMain());
        }

        #endregion

        DisposeStack disposer;
        Model castanet_r, castanet_b;
        /// <summary>
        /// Only the red model's transform is kept, so only that model animates.
        /// </summary>
        PosZYAxisModelTransform transform;
        Vector cameraPosition;
        Sound castanetSound;
        bool keyDown;

        public void Initialize() {
            this.disposer = new DisposeStack();
            this.castanet_r = new Model("Resources\\castanet_red.mqo");
            // Twist 0.3 is the open resting pose that Run restores after each clap. The blue model
            // gets no twist.
            this.castanet_r.Transform = this.transform = new PosZYAxisModelTransform {
                Position = new Vector {x = 0.00f, y = 0.00f, z = 0.00f },
                Size     = new Vector {x = 0.25f, y = 0.25f, z = 0.25f },
                Twist = 0.3f,
            };
            this.castanet_b = new Model("Resources\\castanet_blue.mqo");
            this.castanet_b.Transform = new PosZYAxisModelTransform {
                Position = new Vector {x = 0.00f, y = 0.00f, z = 0.00f },
                Size     = new Vector {x = 0.25f, y = 0.25f, z = 0.25f },
            };

            disposer.Add(castanet_r);
            disposer.Add(castanet_b);
            Program.DxLib.Drawer.List.Add(0.5, castanet_b);
            Program.DxLib.Drawer.List.Add(1.0, castanet_r);

            // The black rectangle is 320x240, the same as the window size from GetGameSettings,
            // and is drawn with alpha blend parameter 128.
            Program.DxLib.Drawer.List.Add(1.5, new BlendDecorator<int> {
                BlendMode = BlendMode.Alpha,
                BlendParam = 128,
                List = {
                    {
                        0,
                        new Rectangle {
                            Border = false, Fill = true, FillColor = new Color { R = 0, G = 0, B = 0 }, Top = 0, Left = 0, Height = 240, Width = 320,
                        }
                    },
                },
            });

            Program.DxLib.Camera.Position = this.cameraPosition = new Vector{ x = 50, y = 20, z = -50 };
            Program.DxLib.Camera.Target = new Vector { x = 25, y = 0, z = 0 };
            Program.DxLib.Camera.UpperDirection = new Vector { x = 0, y = 1, z = 0 };
            Program.DxLib.Camera.Update();

            // Loading Resources
            castanetSound = new Sound("Resources\\castanet.wav", 8);
            disposer.Add(castanetSound);
        }

        public void Run() {
            var key = Lib.CheckHitKeyAll();
            if (key > 0) {
                // keyDown makes a held key clap only once; the next clap needs every key released
                // first.
                if (!keyDown) {
                    keyDown = true;
                    Clap();
                }
            }
            else {
                keyDown = false;
                // Starting from 0 after a clap, adding 0.06 per call brings the twist back to
                // about 0.3 in five or six key-free calls. After that it stops growing.
                if (transform.Twist < 0.3f)
                    transform.Twist += 0.06f;
            }
        }

        private void Clap() {
            transform.Twist = 0.00f;
            castanetSound.Play(fromTop: true);
        }

        public void Terminate() {
            this.disposer.Dispose();
        }

        public GameSettings GetGameSettings() {
            return new GameSettings(320, 240, 32, windowed: true, targetFPS: 60);
        }
    }
}

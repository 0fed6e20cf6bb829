/*
 * A game whose lifecycle methods do nothing; it only asks for a 640x480 window.
 */
namespace Lorbetia._201x.Game1 {
    public partial class GameMain : IGame {
        public void Initialize() {
        }

        public void Run() {
        }

        public void Terminate() {
        }

        public GameSettings GetGameSettings() {
            return new GameSettings(640, 480, -1, true);
        }
    }
}

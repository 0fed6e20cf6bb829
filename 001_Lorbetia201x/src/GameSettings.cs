/*
 * Holds the window and timing options a game returns from GetGameSettings; they cannot be changed
 * after construction. The four-argument constructor fixes TargetFPS at 60, and the five-argument
 * one takes it explicitly. WindowMode stores the windowed argument, which comes after colorDepth
 * in both signatures.
 */
namespace Lorbetia._201x {
    public class GameSettings {
        public int WindowWidth { get; private set; }
        public int WindowHeight { get; private set; }
        public bool WindowMode { get; private set; }
        public int ColorDepth { get; private set; }
        public int TargetFPS { get; private set; }

        public GameSettings(int windowWidth, int windowHeight, int colorDepth, bool windowed) {
            this.WindowWidth = windowWidth;
            this.WindowHeight = windowHeight;
            this.ColorDepth = colorDepth;
            this.WindowMode = windowed;
            this.TargetFPS = 60;
        }

        public GameSettings(int windowWidth, int windowHeight, int colorDepth, bool windowed, int targetFPS) {
            this.WindowWidth = windowWidth;
            this.WindowHeight = windowHeight;
            this.ColorDepth= colorDepth;
            this.WindowMode = windowed;
            this.TargetFPS = targetFPS;
        }
    }
}

namespace Lorbetia._201x.Game1 {
    public partial class GameMain : IGame {
    }
}

namespace Lorbetia._201x.Bm.BmxCs
{
    /// <summary>
    /// 指定した数字までの数を生成するインターフェイス
    /// </summary>
    public interface INumberGenerator
    {
        /// <summary>
        /// 数を生成します
        /// </summary>
        /// <param name="maxNumber">最大の数</param>
        /// <returns></returns>
        int Next(int maxNumber);
    }
}

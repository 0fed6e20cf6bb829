namespace Lorbetia.Util.Script.Draft1
{
	/// <summary>タイプを提供するプラグイン</summary>
	public interface IPlugin
	{
	}
}

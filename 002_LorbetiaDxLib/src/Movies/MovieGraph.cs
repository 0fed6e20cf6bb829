/*
 * Wraps a DxLib movie handle as a Graph, so a movie opened from a file can be played, paused,
 * seeked and polled.
 */
using Lorbetia.DxLib.Graphics2D;

namespace Lorbetia.DxLib.Movies
{
	public class MovieGraph : Graph
	{
		public MovieGraph( string filename )
			: base(0)
		{
			// Handle is replaced by the handle opened for the file.
			Handle = Lib.OpenMovieToGraph( filename );
		}

		public void Play()
		{
			Lib.PlayMovieToGraph( Handle );
		}

		public void Pause()
		{
			Lib.PauseMovieToGraph( Handle );
		}

		public void Seek( int millisecond )
		{
			Lib.SeekMovieToGraph( Handle, millisecond );
		}

		public bool Playing
		{
			// True only when GetMovieStateToGraph returns exactly 1.
			get { return Lib.GetMovieStateToGraph( Handle ) == 1; }
		}

		public int Tell()
		{
			return Lib.TellMovieToGraph( Handle );
		}
	}
}

/*
 * Holds one sound handle loaded from a file and plays, stops, pans and sets its volume through Lib
 * calls. Dispose frees the handle and sets it to -1, which makes the finalizer skip an already
 * freed sound.
 */
using System;

namespace Lorbetia.DxLib.Sounds
{
	public class Sound : IDisposable
	{
		public int Handle{ get; private set; }

		public Sound( string filename )
		{
			Handle = Lib.LoadSoundMem( filename );
		}

		public Sound( string filename, int bufferNum )
		{
			Handle = Lib.LoadSoundMem( filename, bufferNum );
		}

		public void Dispose()
		{
			Lib.DeleteSoundMem( Handle );
			Handle = -1;
		}

		~Sound()
		{
			if( Handle != -1 ) Dispose();
		}

		public void Play( bool fromTop )
		{
			// DX_PLAYTYPE_BACK plays in the background; fromTop picks whether to restart from the
			// beginning.
			Lib.PlaySoundMem( Handle, Lib.DX_PLAYTYPE_BACK, fromTop ? Lib.TRUE : Lib.FALSE );
		}

		public void PlayForced( bool fromTop )
		{
			// Stops the sound only when CheckStreamSoundMem gives a value above 0.
			if( Lib.CheckStreamSoundMem( Handle ) > 0 )
			{
				Lib.StopSoundMem( Handle );
			}

			Play( fromTop );
		}

		public void PlayForegraund()
		{
			// DX_PLAYTYPE_NORMAL blocks until playback ends.
			Lib.PlaySoundMem( Handle, Lib.DX_PLAYTYPE_NORMAL, Lib.FALSE );
		}

		public void Stop()
		{
			Lib.StopSoundMem( Handle );
		}

		public void SetPan( int pan )
		{
			// Lib takes the pan value first and the handle second.
			Lib.SetPanSoundMem( pan, Handle );
		}

		public void SetVolume( int volume )
		{
			Lib.SetVolumeSoundMem( volume, Handle );
		}

		public bool Playing
		{
			get { return Lib.CheckSoundMem( Handle ) > 0; }
		}
	}
}

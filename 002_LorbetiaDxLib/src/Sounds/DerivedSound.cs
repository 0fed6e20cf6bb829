/*
 * Declares MemorySound and MidiMusic, both with no members.
 */
namespace Lorbetia.DxLib.Sounds
{
	public class MemorySound
	{
	}

	public class MidiMusic
	{
	}
}

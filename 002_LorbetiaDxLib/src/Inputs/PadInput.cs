/*
 * Tracks button bits between frames: Update moves Current into prev and reads a fresh state for
 * this pad type, adding bit 0x1000 when keyboard is true.
 */
namespace Lorbetia.DxLib.Inputs
{
	public class PadInput
	{
		private PadInputType type;
		private bool kbd;

		private int prev;
		public int Current { get; private set; }

		public bool Check(PadInputButton btn)
		{
			// Check tests Current, the state read by the last Update.
			return ((Current & (int)btn) > 0);
		}

		public bool CheckPushed(PadInputButton btn)
		{
			// True only on the frame the bit turns on, e.g. prev 0, Current 1.
			return (((~prev) & Current & (int)btn) > 0);
		}

		public bool CheckReleased(PadInputButton btn)
		{
			return ((prev & (~Current) & (int)btn) > 0);
		}


		public PadInput(PadInputType type, bool keyboard)
		{
			this.type = type;
			this.kbd = keyboard;
			this.prev = 0;
			this.Current = 0;
		}


		public void Update()
		{
			this.prev = Current;
			this.Current = Lib.GetJoypadInputState((int)type | (kbd ? 0x1000 : 0));
		}
	}
}

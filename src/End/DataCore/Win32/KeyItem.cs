/*
 * Holds a byte Key and a NeedShift flag as plain properties, starting at 0 and false.
 */
namespace End.DataCore.Win32
{
	public class KeyItem
	{
		public byte Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		public bool NeedShift
		{
			get
			{
				return needShift;
			}
			set
			{
				needShift = value;
			}
		}

		public KeyItem()
		{
		}

		byte key=0;
		bool needShift=false;

	}
}

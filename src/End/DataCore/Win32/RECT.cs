namespace End.DataCore.Win32
{
    /**
 * 此结构在windows SDK 的 WinDef.h 中
 * 
 * typedef struct _RECT {
	    LONG left;
	    LONG top;
	    LONG right;
	    LONG bottom;
    } RECT, *PRECT;
 */
    public struct RECT
    {

        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}

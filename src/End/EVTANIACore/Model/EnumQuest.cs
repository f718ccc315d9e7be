/*
 * Holds two separate groups of numbers in one class. The first group gives column positions in a
 * quest table row; 14 and 16 are absent. The second group gives quest status codes 1 to 4. The
 * same number means different things in each group, for example LEVEL and STATUS_NOT_ACCEPT are
 * both 1.
 */
namespace End.EVTANIACore.Model
{
    public class EnumQuest
    {
        public static int DESCRIBE = 0;
        public static int LEVEL = 1;
        public static int ID_FRONT_QUEST = 2;
        public static int ID_BACK_QUEST = 3;
        public static int TYPE = 4;
        public static int CONDITIONS = 5;
        public static int TOTAL_PROGRESS = 6;
        public static int OPERATION = 7;
        public static int AWARD = 8;
        public static int PLOT_ACCEPT = 9;
        public static int PLOT_COMPLETE = 10;
        public static int FUNCTIONAL_OPENING_SEQUENCE = 11;
        public static int IS_CONTINUE = 12;
        public static int IS_AUTO = 13;
        public static int PAI_XU = 15;
        public static int ICON = 17;
        /// <summary>
        /// These are status values, not column positions.
        /// </summary>
        public static int STATUS_NOT_ACCEPT = 1;
        public static int STATUS_NOT_SUBMIT = 2;
        public static int STATUS_CAN_SUBMIT = 3;
        public static int STATUS_QUEST_LAST = 4;
    }
}

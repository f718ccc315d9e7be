/*
 * Process-wide static events that signal a login need, a log message, initialisation and a role
 * update without holding listener references. Each ON method raises its event only when it has
 * subscribers. All pass null event args, and only ONSHOWLOG passes a value as sender: the message
 * string.
 */
namespace QuaveRen
{
    using System;

    public class EventCenter
    {
        public static event EventHandler ENeedLogin;

        public static void OnNeedLogin()
        {
            if (ENeedLogin != null)
            {
                ENeedLogin(null, null);
            }
        }

        public static event EventHandler ESHOWLOG;

        public static void ONSHOWLOG(string msg)
        {
            if (ESHOWLOG != null)
            {
                ESHOWLOG(msg, null);
            }
        }

        public static event EventHandler INIT;

        public static void ONINIT()
        {
            if (INIT != null)
            {
                INIT(null, null);
            }
        }

        public static event EventHandler EUPDATEROLE;

        public static void ONUPDATEROLE()
        {
            if (EUPDATEROLE != null)
            {
                EUPDATEROLE(null, null);
            }
        }
    }
}

using System;

namespace Ui
{
    public class ObvaTiaStartup
    {
        static Boolean s_started = false;
        /// <summary>
        /// Both native pointers start null and are only meaningful once startup has run.
        /// </summary>
        static unsafe QtApplicationObject* s_Qo = null;
        static unsafe QtFactory* s_Qf = null;
    }
}

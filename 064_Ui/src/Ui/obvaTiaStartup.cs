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

        /// <summary>
        /// Starts the toolkit once: its application object and its control factory.
        /// </summary>
        public static unsafe void Startup()
        {
            if (!s_started)
            {
                s_Qo = Module1.CloneAppObject((QtApplicationObject*)Module1.@new((ulong)sizeof(QtApplicationObject)));
                s_Qf = Module1.CloneFactory((QtFactory*)Module1.@new((ulong)sizeof(QtFactory)));
                s_started = true;
            }
        }
    }
}

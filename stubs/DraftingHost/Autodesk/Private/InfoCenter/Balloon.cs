// Stand-in for an info center balloon: its texts and its action links.
using System;
using Autodesk.Internal.InfoCenter;

namespace Autodesk.Private.InfoCenter
{
    public class Balloon
    {
        private readonly EventHandler<BalloonFunctionClickedEventArgs> mHandler;

        internal Balloon(string id, string appName, string title, string message, string actionList, EventHandler<BalloonFunctionClickedEventArgs> handler)
        {
            Id = id;
            AppName = appName;
            Title = title;
            Message = message;
            Actions = actionList == null ? new string[0] : actionList.Split('\n');
            mHandler = handler;
        }

        public string Id { get; private set; }
        public string AppName { get; private set; }
        public string Title { get; private set; }
        public string Message { get; private set; }
        public string[] Actions { get; private set; }

        public void Click(int action)
        {
            if (mHandler != null)
                mHandler(this, new BalloonFunctionClickedEventArgs(Actions[action]));
        }
    }
}

// Stand-in for the info center's palette manager: keeps the balloons shown, one per message id, newest last.
using System;
using System.Collections.Generic;
using Autodesk.Internal.InfoCenter;

namespace Autodesk.Private.InfoCenter
{
    public class PaletteMgr
    {
        public List<Balloon> Balloons { get; } = new List<Balloon>();

        // actionList holds the balloon's links, one a line; clicking one calls handler.
        public void ShowBalloon(string id, string appName, string title, string message, string actionList, EventHandler<BalloonFunctionClickedEventArgs> handler)
        {
            Balloons.RemoveAll(b => b.Id == id);
            Balloons.Add(new Balloon(id, appName, title, message, actionList, handler));
        }
    }
}

// Stand-in for the drafting host's document manager event arguments.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentCollectionEventArgs : EventArgs
    {
    }
}

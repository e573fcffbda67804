/*
 * Declares the public unsafe class ASimpleViewer, with no members in its body.
 */
using System.Drawing.Drawing2D;
using System.Timers;

namespace PriveRo.Syvotro.Core.GISCore
{
    public unsafe class ASimpleViewer
    {    
    }
}

using System.Collections.Generic;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Display.Imaging
{
    /// <summary>
    /// Encapsulates an enumerated list of neighborhoods, introspects and finds actual
    /// neighborhoods based on provided points.
    /// </summary>
    public class Neighborhoods : IEnumerable<Neighborhood>
    {
        private LinkedList<Neighborhood> mNeighborhoods = null;

        /// <summary>
        /// Constructs an empty list of neighborhoods
        /// </summary>
        public Neighborhoods()
        {
            mNeighborhoods = new LinkedList<Neighborhood>();
        }
        
        /// <summary>
        /// Retrieves the number of neighborhoods in the list
        /// </summary>
        public int Count
        {
            get
            {
                return mNeighborhoods.Count;
            }
        }

            /// <summary>
        /// Adds a neighborhood to the list
        /// </summary>
        /// <param name="neighborhood">Neighborhood to add</param>
        public void Add( Neighborhood neighborhood )
        {
            mNeighborhoods.AddLast( neighborhood );
        }

        /// <summary>
        /// Remnoves a neighborhood from the list
        /// </summary>
        /// <param name="neighborhood">Neighorhood to remove</param>
        public void Remove( Neighborhood neighborhood )
        {
            mNeighborhoods.Remove( neighborhood );
        }

        /// <summary>
        /// Retrieves the neighborhood describing a specific point in image pixel space
        /// as allocated by an earlier scan.
        /// </summary>
        /// <param name="pt">Image-based point to introspect</param>
        /// <returns></returns>
        public Neighborhood GetNeighborhoodFromPoint( Point pt )
        {
            // The break only leaves the span loop, so the scan goes on through the later
            // neighborhoods. If several neighborhoods contain the point, the last one in the list
            // wins. Returns null when none does.
            Neighborhood foundLeafNeighborhood = null;

            foreach ( Neighborhood neighborhood in this )
            {
                foreach ( ScanSpan span in neighborhood.Spans )
                {
                    // A span covers columns Start to Start+Length-1 on one row. For example, Start
                    // 10 and Length 3 cover x values 10, 11 and 12.
                    if ( pt.Y == span.Row &&
                        pt.X >= span.Start &&
                        pt.X < span.Start + span.Length )
                    {
                        foundLeafNeighborhood = neighborhood;
                        break;
                    }
                }
            }

            return foundLeafNeighborhood;
        }

        #region IEnumerable<Neighborhood> Members

        IEnumerator<Neighborhood> IEnumerable<Neighborhood>.GetEnumerator()
        {
            return mNeighborhoods.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.mNeighborhoods.GetEnumerator();
        }

        #endregion
    }

}

// Stand-in for the tree-list/editor control suite: a Graphics with cached brushes, handed to custom painting.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> m_brushes = new Dictionary<Color, SolidBrush>();

        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }

        public Brush GetSolidBrush(Color color)
        {
            SolidBrush brush;
            if (!m_brushes.TryGetValue(color, out brush))
                m_brushes[color] = brush = new SolidBrush(color);
            return brush;
        }

        public void Dispose()
        {
            foreach (SolidBrush brush in m_brushes.Values)
                brush.Dispose();
            m_brushes.Clear();
        }
    }
}

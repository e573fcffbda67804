/*
 * Holds the import settings passed in by a caller; the constructor fills in defaults for a
 * delimited text layout and for the output options.
 */
using System.Collections;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR
{
    public class ImportLiDARParams
    {
        public PriveRo.Syvotro.Core.SdeBridge.CoorSys coorSys;
        public PriveRo.Syvotro.Core.SdeBridge.Projection projection;
        public bool reproject;
        public int posX, posY, posZ, posR, posG, posB, posIntensity;
        public sbyte delimiter;
        public bool formatIsFixed;
        public int countHeaderLine;
        public int countColumns;
        public ArrayList fieldNames;
        public ArrayList fieldItems;
        public ArrayList strings;
        public int type;
        public int groupSize;
        public bool pyramide;
        public bool asPoint;
        public bool asLASPoint;
        public bool asPointZAttr;
        public bool indexing;
        public bool indexingZ;
        public bool indexingZIntensity;
        public bool indexingClass;
        public bool geographicControl;

        public ImportLiDARParams()
        {
            fieldNames = new ArrayList();
            fieldItems = new ArrayList();
            strings = new ArrayList();
            // The default layout has four columns, with X, Y, Z and intensity at positions 0 to 3,
            // and no header lines to skip.
            countColumns = 4;
            type = 0;

            posX = 0;
            posY = 1;
            posZ = 2;
            // RGB positions start at -1, which is not a valid column index.
            posR = -1;
            posG = -1;
            posB = -1;
            posIntensity = 3;

            countHeaderLine = 0;
            // Points are grouped 5000 at a time by default. Pyramid building and geographic
            // control start switched on, and every output mode and indexing flag starts off.
            groupSize = 5000;

            coorSys = null;
            projection = null;
            reproject = false;
            pyramide = true;
            asPoint = false;
            asLASPoint = false;
            asPointZAttr = false;
            indexing = false;
            indexingZ = false;
            indexingZIntensity = false;
            indexingClass = false;
            geographicControl = true;
        }
    }
}

/*
 * Static helpers that turn native table-structure, object-collection and style calls into managed
 * values: table names and types, the query flag, child table ids, layer ids, object types and
 * style preview images. Many helpers check the native pointer first and return a fallback (false,
 * 0, -1, NullObject or null) instead of calling native code with null. The preview path runs from
 * GetObjectStyleSampleImageFromCollection, which finds an object and its collection style, through
 * GetObjectStyleSample, which makes a bitmap, to DrawStyleSample, which paints on it. CreateObject
 * and ReleaseCreatedObject form a pair around one native object.
 */
using System;
using System.Collections;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.GISCore;
using static PriveRo.Syvotro.Core.SdeBridge.SystemNet;
using static Module1;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    public partial class ACBrowseNet
    {
        public static string NoData = "";

        /// <summary>
        /// Public and writable, so a change made by any caller applies to every user of the class.
        /// </summary>
        public static int QueryEnabledMaximumRecordsCount = 100;

        //deciding field type
        public static unsafe System.Type getSystemType(int type)
        {
            System.Type retVal;
            UType t = (UType)type;
            // Maps a native field type code to the CLR type used for it. tChar becomes byte, not
            // char, and any code outside the nine listed cases falls back to string.
            switch (t)
            {
                case UType.tChar:
                    retVal = typeof(byte);
                    break;
                case UType.tInt:
                    retVal = typeof(int);
                    break;
                case UType.tShort:
                    retVal = typeof(short);
                    break;
                case UType.tDouble:
                    retVal = typeof(double);
                    break;
                case UType.tString:
                    retVal = typeof(string);
                    break;
                case UType.tFloat:
                    retVal = typeof(float);
                    break;
                case UType.tInt64:
                    retVal = typeof(long);
                    break;
                case UType.tBool:
                    retVal = typeof(bool);
                    break;
                case UType.tDate:
                    retVal = typeof(System.DateTime);
                    break;
                default:
                    retVal = typeof(string);
                    break;
            }
            return (retVal);
        }

        public static unsafe string GetTableName(ACTableStructure* ts)
        {
            // Constructing a string from the native pointer copies the null-terminated text, so
            // the result does not depend on the structure's memory afterwards.
            string name = new string(ACTableStructure_getTableName(ts));
            return name;
        }

        /// <summary>
        /// A null structure gives false without calling native code.
        /// </summary>
        public static unsafe bool GetQueryEnabled(ACTableStructure* ts)
        {
            bool retVal;
            if (ts != null)
                retVal = ACTableStructure_getQueryEnabled(ts);
            else
                retVal = false;
            return retVal;
        }

        public static unsafe int GetSortedColumnNumber(ACTableStructure* ts)
        {
            int retVal = -1;
            return retVal;
        }

        public static unsafe SortDirection GetSortDirection(ACTableStructure* ts)
        {
            SortDirection retVal = SortDirection.SD_NON;
            return retVal;
        }

        /// <summary>
        /// Casts the native type code straight to ObjectsNetEnum; GetMapTableType does the same
        /// cast but returns NullObject for a null structure.
        /// </summary>
        public static unsafe ObjectsNetEnum GetTableType(ACTableStructure* ts)
        {
            ObjectsNetEnum retValue = (ObjectsNetEnum)ACTableStructure_getTableType(ts);
            return retValue;
        }

        public static unsafe bool IsPointTable(ACTableStructure* ts)
        {
            bool retVal;
            if (ts != null)
            {
                // True only when the native type code equals aptObjPoint; a null structure gives
                // false.
                retVal = ACTableStructure_getTableType(ts) == UACTableStructureType.aptObjPoint ? true : false;
            }
            else retVal = false;
            return retVal;
        }

        public static unsafe ObjectsNetEnum GetMapTableType(ACTableStructure* ts)
        {
            ObjectsNetEnum retVal;
            if (ts != null)
            {
                retVal = (ObjectsNetEnum)ACTableStructure_getTableType(ts);
            }
            else
            {
                retVal = ObjectsNetEnum.NullObject;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the LayerID of the first ATID in the list and ignores any others. A null list, a
        /// zero pointer or a Count of 0 each give -1.
        /// </summary>
        public static unsafe int GetLayerIDFromATIDList(PtrArray ATIDs)
        {
            int retVal;
            if (ATIDs != null)
            {
                if (ATIDs.P != new System.IntPtr(0) && ATIDs.Count > 0)
                {
                    // The pointer is read as the start of an ATID array; the Count > 0 test above
                    // ensures that at least one element exists before it is dereferenced.
                    ATID* id = (ATID*)ATIDs.P.ToPointer();
                    retVal = (int)id->LayerID;
                }
                else
                    retVal = -1;
            }
            else
                retVal = -1;
            return retVal;
        }

        public static unsafe void ClearCollection(ACObjectCollection *c)
        {
            if (c != null)
                ACObjectCollection_Clear(c);
        }

        /// <summary>
        /// A null structure counts as having 0 children, so loops bounded by this result run no
        /// times.
        /// </summary>
        public static unsafe int GetCountChildrenID(ACTableStructure *ts)
        {
            int retVal;
            if (ts != null)
                retVal = ACTableStructure_getCountChildrenID(ts);
            else
                retVal = 0;
            return retVal;
        }

        /// <summary>
        /// Fills the caller's id in place. A null structure or an index outside 0 to count-1
        /// returns without touching id, so it keeps its previous value; with 3 children, index 3
        /// leaves it unchanged.
        /// </summary>
        public static unsafe void GetChildrenID(ACTableStructure* ts, int index, ACTSIDNet id)
        {
            if (ts == null)
                return;
            if (index < 0 || index >= ACTableStructure_getCountChildrenID(ts))
                return;
            id.SetTSID(ACTableStructure_getChildID(ts, index));

        }

        /// <summary>
        /// Builds one new ACTSIDNet per child, in native index order. A null structure gives null,
        /// but a structure with 0 children gives an empty list, so callers must handle both.
        /// </summary>
        public static unsafe ArrayList GetChildrenID(ACTableStructure* ts)
        {
            ArrayList retVal = null;
            ACTSIDNet tsId = null;
            
            if (ts != null)
            {
                int count = ACTableStructure_getCountChildrenID(ts);
                retVal = new ArrayList();
                for (int i = 0; i < count; i++)
                {
                    tsId = new ACTSIDNet();
                    tsId.SetTSID(ACTableStructure_getChildID(ts, i));
                    retVal.Add(tsId);
                }
            }
            else
                retVal = null;

            return retVal;
        }

        /// <summary>
        /// Draws a sample of a native style into the rectangle: a line for a pen, a filled and
        /// outlined box for a brush and its kinds, the symbol letter for a font. The background takes
        /// the given colour unless transparent is set; scale is the share of the rectangle, in
        /// percent, that the sample fills, centred.
        /// </summary>
        public static void DrawStyleSample(System.Drawing.Graphics graphics, System.IntPtr style, System.Drawing.Rectangle rectangle,
                                           int red, int green, int blue, int objectType, bool transparent, int scale)
        {
            // The background is painted first so that the sample draws over it; with transparent
            // set, the pixels already in the rectangle stay.
            if (!transparent)
            {
                using (System.Drawing.SolidBrush background = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(red, green, blue)))
                {
                    graphics.FillRectangle(background, rectangle);
                }
            }
            System.Drawing.Rectangle sample = rectangle;
            // Shrinks the rectangle evenly on each side to scale percent, with integer division.
            // For 75 by 18 at scale 80, it moves in 75*20/200 = 7 px horizontally and 18*20/200 =
            // 1 px vertically, giving 61 by 16. At scale 100 it stays the full rectangle.
            sample.Inflate(-rectangle.Width * (100 - scale) / 200, -rectangle.Height * (100 - scale) / 200);

            // The runtime type of the wrapped style picks the drawing; a style that is none of
            // PenNet, BrushNet or FontNet gets only the background.
            BaseStyleNet styleNet = BaseStyleNet.GetBaseStyleNet(style);
            if (styleNet is PenNet)
            {
                PenNet pen = (PenNet)styleNet;
                using (System.Drawing.Pen line = new System.Drawing.Pen(pen.Color, pen.Width))
                {
                    // The pen sample is one horizontal line through the vertical middle of the
                    // sample area.
                    int y = sample.Top + sample.Height / 2;
                    graphics.DrawLine(line, sample.Left, y, sample.Right, y);
                }
            }
            else if (styleNet is BrushNet)
            {
                BrushNet brush = (BrushNet)styleNet;
                using (System.Drawing.SolidBrush fill = new System.Drawing.SolidBrush(brush.ForeGroundColor))
                using (System.Drawing.Pen outline = new System.Drawing.Pen(brush.PenColor, brush.PenWidth))
                {
                    // Fill comes before the outline so that the outline stays visible along the
                    // edge.
                    graphics.FillRectangle(fill, sample);
                    graphics.DrawRectangle(outline, sample);
                }
            }
            else if (styleNet is FontNet)
            {
                FontNet font = (FontNet)styleNet;
                // A SymbolNet style shows its Letter code as one character; any other font shows
                // its face name.
                string text = styleNet is SymbolNet ? ((char)((SymbolNet)styleNet).Letter).ToString() : font.FaceName;
                // The font height is three quarters of the sample height in pixels, 13 px for 18.
                // Max(1, ...) keeps the size positive for very small rectangles, because Font
                // rejects a size of zero.
                using (System.Drawing.Font drawingFont = new System.Drawing.Font(font.FaceName, System.Math.Max(1, sample.Height * 3 / 4), System.Drawing.GraphicsUnit.Pixel))
                using (System.Drawing.SolidBrush textBrush = new System.Drawing.SolidBrush(font.TextColor))
                {
                    graphics.DrawString(text, drawingFont, textBrush, sample.Location);
                }
            }
        }

        /// <summary>
        /// Возвращает образцы стилей объектов
        /// </summary>
        public static unsafe System.Drawing.Image GetObjectStyleSample(ACStyle* style, int objectType)
        {
            System.Drawing.Bitmap img = null;
            System.Drawing.Image retVal;
            int height, width;
            System.Drawing.Graphics drawingGraphics = null;

            // Every sample image has the fixed size of 75 by 18 pixels.
            width = 75;
            height = 18;

            img = new System.Drawing.Bitmap(width, height);
            if (img == null)
                retVal = null;
            else
            {
                drawingGraphics = System.Drawing.Graphics.FromImage(img);
                if (drawingGraphics == null)
                    retVal = null;
                else
                {
                    System.Drawing.Rectangle r = new System.Drawing.Rectangle(0, 0, width, height);
                    System.IntPtr p;
                    p = new System.IntPtr(style);
                    // The sample is drawn on white, not transparent, and at scale 100, so it fills
                    // the whole bitmap. The bitmap goes to the caller, who owns it and is
                    // responsible for disposing it.
                    DrawStyleSample(drawingGraphics, p, r, 255, 255, 255, objectType, false, 100);
                    if (img == null) img = new System.Drawing.Bitmap(width, height);
                    retVal = (System.Drawing.Image)img;
                }
            }
            return retVal;
        }

        public static unsafe System.Drawing.Image GetObjectStyleSampleImageFromCollection(int recordNumber, ACObjectCollection *c)
        {
            BaseObject *o;
            // recordNumber is cast to uint, so a negative value becomes a large index; -1 turns
            // into 4294967295.
            o = (BaseObject*)ACObjectCollection_get(c, (uint)recordNumber);
            if (o == null) return null;

            ACStyle* style=null;
            // The style comes from the collection's general style table at the object's style
            // index. A negative index means no style lookup, and the method then returns null
            // rather than an image.
            if(BaseObject_getStyleIndex(o)>=0)
                style= ACObjectCollection_getCollectionGeneralStyle(c, (uint)BaseObject_getStyleIndex(o));

            if (style == null) return null;
            return (System.Drawing.Image)GetObjectStyleSample(style, BaseObject_getObjectType(o));
        }
        /// <summary>
        /// Возвращает тип геометрического объекта по индексу в коллекции
        /// </summary>
        public static unsafe ObjectsNetEnum GetObjectType(int recordNumber, ACObjectCollection *c)
        {
            BaseObject* o;
            // A missing object at that index gives NullObject.
            o = (BaseObject*)ACObjectCollection_get(c, (uint)recordNumber);
            ObjectsNetEnum retVal;
            if (o != null)
            {
                int h = BaseObject_getObjectType(o);
                retVal = (ObjectsNetEnum)BaseObject_getObjectType(o);
            }
            else
                retVal = ObjectsNetEnum.NullObject;


            return retVal;
        }

        /// <summary>
        /// Reads the layer id of the object at index 0 only. A null handle or an empty collection
        /// gives -1.
        /// </summary>
        public static unsafe int GetCollectionLayerId(System.IntPtr collection)
        {
            ACObjectCollection *ptr = (ACObjectCollection*)collection.ToPointer();

            if (ptr != null && ACObjectCollection_getObjectsCount(ptr) > 0)
            {
                BaseObject* objectBaseObject = ACObjectCollection_get(ptr, 0);
                return BaseObject_getLayerId(objectBaseObject);
            }
            else
                return -1;
        }

        public static unsafe bool SemanticFieldsEnabled(ACTableStructure* ts)
        {
            bool retVal;
            retVal = ACTableStructure_semanticFieldsEnabled(ts);
            return retVal;
        }

        /// <summary>
        /// The native factory builds an object of the given type. The returned handle is the one to
        /// pass to ReleaseCreatedObject, which destroys it.
        /// </summary>
        public static unsafe System.IntPtr CreateObject(SystemNet.ObjectsNetEnum mapTableType)
        {
            System.IntPtr retVal;
            BaseObject* o = ACObject_fabrica((int)mapTableType);
            retVal = new System.IntPtr(o);
            return retVal;
        }

        public static unsafe void ReleaseCreatedObject(ref System.IntPtr objectToRelease)
        {
            // The caller's variable still holds the same address after the native destroy call,
            // because the ref parameter is not reset here.
            ACObject_destroy((BaseObject*)objectToRelease.ToPointer());
        }
    }
}

/*
 * Regular grid of Int32 cells stored row-major in one flat Matrix array, tagged ImageRGBA, with a
 * caller-chosen NoDataValue.
 */
using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class Int32RegularNet : BaseRegularNet
    {
        [DataMember]
        public Int32[] Matrix;

        [DataMember]
        public Int32 NoDataValue;

        public Int32RegularNet(int rowsNumber, int columnsNumber, short styleIndex, float cellSizeRow, float cellSizeColumn, Box2DNet extent, Int32 noDataValue)
            : base(rowsNumber, columnsNumber, styleIndex, cellSizeRow, cellSizeColumn, extent)
        {
            // Length is rows times columns; for 3 rows and 4 columns the array has 12 cells, and
            // cell (2, 1) sits at 2*4+1 = 9.
            Matrix = new Int32[rowsNumber * columnsNumber];
            NoDataValue = noDataValue;
            regularNetType = SystemNet.ObjectsNetEnum.ImageRGBA;
        }

        public Int32RegularNet()
            : base()
        {
            Matrix = null;
            NoDataValue = 0;
            regularNetType = SystemNet.ObjectsNetEnum.ImageRGBA;
        }
        /// <summary>
        /// Rows and columns are not checked separately: with 4 columns, (0, 4) lands on (1, 0), and
        /// only a flat index outside the array throws; after the parameterless constructor, Matrix
        /// is null until it is assigned.
        /// </summary>
        public void SetValue(Int32 row, Int32 col, Int32 val)
        {
            Matrix[row * ColumnsNumber + col] = val;
        }
        public Int32 GetValue(Int32 row, Int32 col)
        {
            Int32 cellValue = Matrix[row * ColumnsNumber + col];
            return cellValue;
        }
    }
}

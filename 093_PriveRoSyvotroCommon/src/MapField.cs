/*
 * Describes one field of a map: its group, caption, index and value type. Flags separate
 * coordinate and meta fields from semantic ones. Identity is the packed ID plus the caption, and
 * Equals and GetHashCode both use that pair.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    [Serializable]
    public class MapField : IEquatable<MapField>
    {
        public MapField()
        {
        }

        public void Initialize()
        {
            // The flags come from FieldGroup and Caption, so call this after setting those. The
            // public setters can still override the flags afterwards.
            IsCoords = FieldGroup == "Group_SpatialCoordinates" || Caption == "Z" || Caption == "Attribute";
            IsMeta = FieldGroup == "Group_ID" || FieldGroup == "Group_Style";
        }

        public int MapID { get; set; }
        public string FieldGroup { get; set; }
        public int NativeFieldGroup { get; set; }
        public string Caption { get; set; }
        public int Index { get; set; }

        public virtual int ID
        {
            // Packs the group into bits 16 and up, the index into bits 8 to 15 and the map ID into
            // the low byte. For example, group 2, index 3, map 5 gives 131845. Fields stay
            // distinct only while index and map ID fit in 0 to 255.
            get { return NativeFieldGroup << 16 | Index << 8 | MapID; }
        }

        public bool IsSemantic
        {
            get { return !IsMandatoryAttribute; }
        }

        public bool IsMandatoryAttribute
        {
            get { return IsCoords || IsMeta; }
        }

        public bool IsCoords { get; set; }
        public virtual bool IsMeta { get; set; }

        public Type FieldType { get; set; }
        public object MaxValue { get; set; }
        public object MinValue { get; set; }

        #region IEquatable<MapField> Members

        public bool Equals(MapField other)
        {
            if (other == null)
                return false;

            if (ID != other.ID)
                return false;

            if (Caption != other.Caption)
                return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MapField);
        }

        public override int GetHashCode()
        {
            return ID ^ (Caption == null ? 0 : Caption.GetHashCode());
        }

        public override string ToString()
        {
            if (Caption == null)
                return base.ToString();
            else
                return Caption.ToString();
        }

        #endregion
    }
}

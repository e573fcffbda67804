/*
 * Holds a map's fields and a tree of child field models for one layer. Adding a child sets its
 * Parent. Adding a field stamps it with this model's MapID, which feeds the field's packed ID.
 * GetCountableFields keeps the fields whose FieldType appears in a fixed list of numeric,
 * date-time, char and string types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Common
{
    [Serializable]
    public class MapFieldModel : IMapFieldModel
    {
        public MapFieldModel(ILayer layer)
        {
            Layer = layer;
        }

        /// <summary>
        /// Types are matched exactly, so types not listed, such as decimal or nullable forms, are
        /// not countable.
        /// </summary>
        public static readonly Type[] CountableTypes =
        { 
            typeof(double), 
            typeof(float),
            typeof(long),
            typeof(int), 
            typeof(short), 
            typeof(byte),
            typeof(ulong),
            typeof(uint), 
            typeof(ushort), 
            typeof(sbyte),
            typeof(DateTime),
            typeof(TimeSpan),
            typeof(char),
            typeof(string)
            };

        [NonSerialized] private MapFieldCollection fields = new MapFieldCollection();

        /// <summary>
        /// The field list is excluded from serialization and would be null afterwards. This hook
        /// puts an empty collection in its place, so fields are not carried over.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (fields == null)
                fields = new MapFieldCollection();
        }
        public MapFieldCollection Fields { get { return fields; } }

        private ILayer layer;
        public ILayer Layer
        {
            get { return layer; }
            private set { layer = value; }
        }

        public IMapFieldModel Parent { get; set; }
        private List<IMapFieldModel> mapFieldModels = new List<IMapFieldModel>();

        public IMapFieldModel[] MapFieldModels { get { return mapFieldModels.ToArray(); } }
        public IMapFieldModel FirstModel { get { return mapFieldModels.FirstOrDefault(); } }

        public int MapFieldModelsCount { get { return mapFieldModels.Count; } }
        public string MapName { get; set; }
        public string MapType { get; set; }
        public int NativeMapType { get; set; }
        public int MapID { get; set; }

        public void AddMapFieldModel(IMapFieldModel mapFieldModel)
        {
            mapFieldModel.Parent = this;
            mapFieldModels.Add(mapFieldModel);
        }

        public void AddField(MapField mapField)
        {
            // The stamp is applied at add time, so a later change to MapID does not reach fields
            // already added.
            mapField.MapID = MapID;
            fields.Add(mapField);
        }

        public MapFieldCollection GetCountableFields()
        {
			return (from f in Fields
					where CountableTypes.Contains(f.FieldType)
					select f).ToMapFieldCollection();
        }
    }
}

/*
 * Tree of map field descriptions tied to a layer: each node knows its parent and children, its
 * map's name, type and ID, and its fields.
 */
using System;

namespace PriveRo.Syvotro.Common
{
	public interface IMapFieldModel
	{
        IMapFieldModel Parent { get; set; }
        IMapFieldModel[] MapFieldModels {get;}

        int MapFieldModelsCount { get; }
        IMapFieldModel FirstModel { get; }
        
        String MapName { get; }

		String MapType { get; }

        Int32 NativeMapType { get; }

		Int32 MapID { get; }

		ILayer Layer { get; }

		MapFieldCollection Fields { get; }

        MapFieldCollection GetCountableFields();
	}
}

/*
 * Project entity for a map layer: where its data lives, its status and access flags, the themes it
 * holds with one primary theme, and its field model.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    public interface ILayer : IProjectEntity
    {
        LayerStatus Status { get; set; }

        String Location { get; set; }

        Boolean ReadOnly { get; set; }

        Boolean Associated { get; set; }

        Boolean Remote { get; set; }

        IEntitiesCollection Themes { get; }

        ITheme PrimaryTheme { get; set; }

        Boolean HasSpatialDataChanges { get; set; }

        String TypeName { get; }

		IMapFieldModel FieldsModel { get; }
    }
}

namespace Autodesk.Catalyst.Tools.StorageViewer {
    /// <summary>
    /// What a tree node shows, and so which children StorageViewerData.Load gives it.
    /// </summary>
    enum StorageViewerDataRole {
        Provider,
        ProviderStreams,
        ProviderObjects,
        ProviderTypes,
        ProviderImports,
        ProviderIdentifiers,
        ProviderStorages,
        ProviderMarkers,
        ProviderStream,
        ProviderType,
        Stream,
        StreamStreams,
        StreamMarkers,
        Object,
        Import,
        Identifier,
        IdentifierMarker,
        Storage,
        Marker,
        MarkerData,
        MarkerMarkers,
    }
}

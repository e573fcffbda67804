/*
 * Serves metadata for a native layer behind a fixed set of getter methods. The constructor keeps
 * two raw pointers, one to the layer's spatial API and one to its extent box, plus a delegate that
 * converts native names. Only two getters produce values: the title comes from passing the layer's
 * native name through the delegate, and the west bound comes from the extent. Every other getter
 * returns null. Because the pointers are only stored, the native objects must stay alive for as
 * long as these getters are used.
 */
using System;

using PriveRo.Syvotro.Core.SpatialAPI;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.Sde;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Turns the native layer name into the title the metadata reports.
    /// </summary>
    public unsafe delegate string GetLayerNameDelegate(char* name);

    public class MetadataProvider
    {
        /// <summary>
        /// Source of the layer's native name for getTitle.
        /// </summary>
        private unsafe SpatialAPI.SpatialAPI* sapi;
        /// <summary>
        /// May be null, in which case getWestBoundingCoordinate returns null.
        /// </summary>
        private unsafe ATBox* extent;

        /// <summary>
        /// Turns the native name into the returned title string.
        /// </summary>
        private GetLayerNameDelegate getLayerNameDelegate;

        /// <summary>
        /// Metadata of a native layer: its spatial API names it, its extent bounds it, and
        /// getLayerName turns the native name into the title.
        /// </summary>
        public unsafe MetadataProvider(IntPtr spatialAPI, IntPtr extent, GetLayerNameDelegate getLayerName)
        {
            // The pointers are stored as given, with no null check here.
            sapi = (SpatialAPI.SpatialAPI*)spatialAPI.ToPointer();
            this.extent = (ATBox*)extent.ToPointer();
            getLayerNameDelegate = getLayerName;
        }

        /// <summary>
        /// Like most getters below, this returns null, meaning the value is not provided.
        /// </summary>
        public string getAbstract()
        {
            return null;
        }

        public string getAttributeAccuracyReport()
        {
            return null;
        }

        public string getCloudCover()
        {
            return null;
        }

        public string getCompletenessReport()
        {
            return null;
        }

        public string getCurrentnessReference()
        {
            return null;
        }

        public string getDirectSpatialReferenceMethod()
        {
            return null;
        }

        public string getEdition()
        {
            return null;
        }

        public string getHorizontalPositionalAccuracyReport()
        {
            return null;
        }

        public string getIndirectSpatialReference()
        {
            return null;
        }

        public string getIssueIdentification()
        {
            return null;
        }

        /// <summary>
        /// No parent metadata provider is linked.
        /// </summary>
        public MetadataProvider getLargerWorkProvider()
        {
            return null;
        }

        public string getLineage()
        {
            return null;
        }


        public string getLogicalConsistencyReport()
        {
            return null;
        }

        public Array getOnlineLinkages()
        {
            return null;
        }

        public Array getOriginators()
        {
            return null;
        }

        public string getOtherCitationDetails()
        {
            return null;
        }

        public Array getPlaceKeywords()
        {
            return null;
        }

        public string getProgress()
        {
            return null;
        }

        public string getPublicationPlace()
        {
            return null;
        }

        public string getPublicationTime()
        {
            return null;
        }

        public string getPublisher()
        {
            return null;
        }

        public Array getQuantitativeAttributeAccuracyAssessment()
        {
            return null;
        }

        public Array getQuantitativeHorizontalPositionalAccuracyAssessment()
        {
            return null;
        }

        public Array getQuantitativeVerticalPositionalAccuracyAssessment()
        {
            return null;
        }

        public Array getStratumKeywords()
        {
            return null;
        }

        public string getSeriesName()
        {
            return null;
        }

        public Array getTimeInfoDates()
        {
            return null;
        }

        public Array getTimeInfoRangeOfDates()
        {
            return null;
        }

        /// <summary>
        /// Passes the raw native name to the delegate, so the title is whatever string the delegate
        /// returns.
        /// </summary>
        public unsafe string getTitle()
        {
            return getLayerNameDelegate(sapi->Name());
        }

        public Array getThemeKeywords()
        {
            return null;
        }

        public Array getTemporalKeywords()
        {
            return null;
        }

        public string getUpdate()
        {
            return null;
        }

        public string getVerticalPositionalAccuracyReport()
        {
            return null;
        }

        public unsafe string getWestBoundingCoordinate()
        {
            // Reads the first double of the native box and formats it with the current culture,
            // for example 12.5 becomes "12.5". A null extent gives null.
            return extent != null ? (*(double*)extent).ToString() : null;
        }

        /// <summary>
        /// Only suppresses finalization and does not release the native pointers.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

    }
}

// Stand-in for the modeller's object model: a feature on a component's timeline.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayFeature
    {
        public FreewayFeatureType FeatureType { get; set; }
    
        /// <summary>The feature's number in its component.</summary>
        public int FeatureId { get; set; }

        public FreewayFeature Clone()
        {
            return (FreewayFeature)MemberwiseClone();
        }

        /// <summary>Writes this feature's state onto the other feature.</summary>
        public void CopyTo(FreewayFeature feature)
        {
            feature.FeatureType = FeatureType;
            feature.FeatureId = FeatureId;
        }
}
}

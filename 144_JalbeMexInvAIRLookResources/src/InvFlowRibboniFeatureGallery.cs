namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Gallery of the available iFeatures, filled by the host when it opens.
    /// </summary>
    public class InvFlowRibboniFeatureGallery : InvFlowRibbonGallery
    {
    }
}

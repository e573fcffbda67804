namespace Autodesk.Catalyst.Components.Display.Attributes
{
	/// <summary>Interface describing a visitor for Attribute objects.
	/// Extend this interface to support new Attribute objects or a new visitor for existing Attributes.
	/// Implement this interface with every new Attribute class written to support the Visitor model.
	/// </summary>
	public interface IAttributeVisitor
	{
		/// <summary>
		/// The overload is chosen from the static type at the call site. Accept passes this as its
		/// own type so that the matching method runs.
		/// </summary>
		void Visit(LineAppearanceAttribute lineAppearanceAttribute);
		void Visit(DepthRangeAttribute    depthRangeAttribute);
		void Visit(DepthPriorityAttribute depthPriorityAttribute);
		void Visit(ViewPlacementAttribute viewPlacementAttribute);
		void Visit(ColorBlendAttribute colorBlendAttribute);
		void Visit(ClipabilityAttribute clipabilityAttribute);
		void Visit(ClippingPlaneAttribute clipPlaneAttribute);
		void Visit(ClippingRectangleAttribute clipRectangleAttribute);
		void Visit(OpacityAttribute opacityAttribute);
		void Visit(QualificationAttribute qualificationAttribute);
		void Visit(AntiAliasingAttribute antiAliasingAttribute);
		void Visit(OcclusionGroupAttribute occlusionAttribute);
        /// <summary>
        /// General overload for attributes that have no dedicated Visit method.
        /// </summary>
        void Visit(Attribute attribute);
	};
};

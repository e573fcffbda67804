namespace Autodesk.Catalyst.Components.Display.Attributes
{
	/// <summary>Interface describing an Attribute object that supports the IAttributeVisitor interface.
	/// The Attribute class Accept method should do nothing but the following
	/// 
	///     visitor.Visit(this)
	///     
	/// This call would be to the pure virtual in the Visitor interface that is specific to the sub class.
	/// </summary>
	public interface IVisitableAttribute
	{
		/// <summary>
		/// Each implementation calls visitor.Visit(this), which sends the call to the overload for
		/// its own type.
		/// </summary>
		void Accept(IAttributeVisitor visitor);
	}
}

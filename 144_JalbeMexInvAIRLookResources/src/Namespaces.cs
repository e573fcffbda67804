// Namespaces of the product's other assemblies that files of this part import without taking a type
// from them.
namespace JalbeMex.Automation { }
namespace JalbeMex.Framework.VbSupport { }
namespace JalbeMex.InvAIRLookResources.Navigation.Team { }

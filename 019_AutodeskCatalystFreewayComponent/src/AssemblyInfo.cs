using System.Runtime.CompilerServices;

// The relationship requests (082) record their undo with this assembly's internal FICreateRelationshipTransaction.
[assembly: InternalsVisibleTo("Autodesk.Catalyst.Freeway.Components.FIRelationshipRequests")]

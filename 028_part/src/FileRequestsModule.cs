/*
 * Converts drawing units to the framework's length units and applies a linear dimension scale to
 * the active document. UpdateDimensionsByLinearScale first sets the dimension unit through the
 * utility, then asks each dimension in each annotation plane to update from its references.
 */
using AcDb;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

internal class FileRequestsModule {
    internal static Autodesk.Catalyst.Components.Framework.Objects.LengthUnit AcDbUnitsUtils_toCmsUnit(UnitsValue docUnit) {
        // Any unit not matched below, such as an unlisted drawing unit, is returned as
        // LengthUnit_Undefined.
        Autodesk.Catalyst.Components.Framework.Objects.LengthUnit lengthUnit = Autodesk.Catalyst.Components.Framework.Objects.LengthUnit.LengthUnit_Undefined;
        switch (docUnit) {
            case UnitsValue.kUnitsInches:
                return Autodesk.Catalyst.Components.Framework.Objects.LengthUnit.LengthUnit_In;
            case UnitsValue.kUnitsFeet:
                lengthUnit = Autodesk.Catalyst.Components.Framework.Objects.LengthUnit.LengthUnit_Ft;
                break;
            case UnitsValue.kUnitsMillimeters:
                lengthUnit = Autodesk.Catalyst.Components.Framework.Objects.LengthUnit.LengthUnit_Mm;
                break;
            case UnitsValue.kUnitsCentimeters:
                lengthUnit = Autodesk.Catalyst.Components.Framework.Objects.LengthUnit.LengthUnit_Cm;
                break;
        }
        // Meters are mapped here after the switch, so kUnitsMeters falls through the switch
        // unchanged and is set to LengthUnit_M.
        if (docUnit == UnitsValue.kUnitsMeters) {
            lengthUnit = Autodesk.Catalyst.Components.Framework.Objects.LengthUnit.LengthUnit_M;
        }
        return lengthUnit;
    }

    internal static void UpdateDimensionsByLinearScale(double dDimStyleFactor, FreewayDocument activeDocument) {
        // Runs before the loops, so each dimension update happens after the new unit is set.
        FIDwgUtil.SetDimensionUnitByLinearScale(dDimStyleFactor);
        foreach (FreewayAnnotationPlane annotationPlane in activeDocument.RootComponent.AnnotationPlanes) {
            foreach (StorageObjectHandle<Freeway3DADimension> dimensionHandle in annotationPlane.Freeway3DADimensions) {
                // The storage handle is converted implicitly to the dimension object.
                Freeway3DADimension dimension = dimensionHandle;
                dimension.UpdateFromReferences();
            }
        }
    }
}

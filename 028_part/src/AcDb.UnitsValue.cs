namespace AcDb
{
    // The drawing database's length units, a native enum of the drawing library that no file declares.
    internal enum UnitsValue
    {
        kUnitsUndefined,
        kUnitsInches,
        kUnitsFeet,
        kUnitsMillimeters,
        kUnitsCentimeters,
        kUnitsMeters
    }
}

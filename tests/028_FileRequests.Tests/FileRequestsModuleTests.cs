using System;
using System.Reflection;
using Autodesk.Catalyst.Components.Framework.Objects;
using Xunit;

// FileRequestsModule and the drawing-unit enum are internal: they are reached through reflection.
public class FileRequestsModuleTests
{
    static readonly Assembly Part = Assembly.Load("FileRequests");
    static readonly Type Module = Part.GetType("FileRequestsModule", true);

    static object Call(string name, params object[] args)
    {
        return Module.GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
    }

    static LengthUnit ToCmsUnit(string drawingUnit)
    {
        return (LengthUnit)Call("AcDbUnitsUtils_toCmsUnit", Enum.Parse(Part.GetType("AcDb.UnitsValue", true), drawingUnit));
    }

    [Fact]
    public void DrawingUnits_MapToLengthUnits_OthersUndefined()
    {
        Assert.Equal(LengthUnit.LengthUnit_In, ToCmsUnit("kUnitsInches"));
        Assert.Equal(LengthUnit.LengthUnit_Ft, ToCmsUnit("kUnitsFeet"));
        Assert.Equal(LengthUnit.LengthUnit_Mm, ToCmsUnit("kUnitsMillimeters"));
        Assert.Equal(LengthUnit.LengthUnit_Cm, ToCmsUnit("kUnitsCentimeters"));
        Assert.Equal(LengthUnit.LengthUnit_M, ToCmsUnit("kUnitsMeters"));
        Assert.Equal(LengthUnit.LengthUnit_Undefined, ToCmsUnit("kUnitsUndefined"));
    }
}

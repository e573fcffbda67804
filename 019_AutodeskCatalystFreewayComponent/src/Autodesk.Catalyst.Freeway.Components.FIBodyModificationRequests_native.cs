/*
 * Defines enumerations with explicit integer values and callback delegate types for
 * body-modification requests. The post-solve delegate marshals its bool argument and result as
 * single bytes for interop.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Controls;
using Autodesk.Catalyst.Components.Model;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Members are listed out of numeric order, so the explicit values, not the line order, fix
    /// each underlying integer. Renumbering changes stored values.
    /// </summary>
    public enum DraftType
    {
        Symmetric = 2,
        TwoWay = 1,
        OneWay = 0,
    }

    public enum EPlanarizeActionType
    {
        Preview = 0,
        /// <summary>
        /// CommitStep is 3 even though it sits second.
        /// </summary>
        CommitStep = 3,
        UpdateBody = 2,
        ApplySubContext = 1,
    }

    public enum EditEdgeMovePointState
    {
        Completed = 2,
        Modifying = 1,
        Begun = 0,
    }

    public enum EnclosureDirType
    {
        ZAxis = 2,
        YAxis = 1,
        XAxis = 0,
    }

    public enum EnclosureType
    {
        Cylinder = 1,
        Hemisphere = 2,
        Box = 0,
    }

    public enum PrimaryOperation
    {
        kGenericOffset = 5,
        kGrounded = 4,
        kReblend = 3,
        kCylindricalOffset = 2,
        kPlanarOffset = 1,
        kTweak = 0,
    }

    public enum PullDirection
    {
        OppositeNormal = 1,
        AlongNormal = 0,
    }

    /// <summary>
    /// U1 marshals the bool as one byte instead of the default four-byte Win32 BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public delegate bool PostSolveCallback([MarshalAs(UnmanagedType.U1)] bool p0);

    /// <summary>
    /// These take no arguments and return nothing, so they need no marshalling attributes.
    /// </summary>
    public delegate void PostLoadConstraintsCallback();
    public delegate void PreLoadConstraintsCallback();
    public delegate void PreSolveCallback();

}

using System.Runtime.InteropServices;

namespace Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil
{
    /// <summary>
    /// The native half of this mixed assembly (its bridge to the rigid-body constraint solver) is
    /// lost; these are the functions of it that the solver classes call (stand-in: stubs/FIAssemblyUtil).
    /// Positions cross as 16 doubles, row by row.
    /// </summary>
    internal static unsafe class NativeModule
    {
        internal const string Name = "Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil.dll";

        [DllImport(Name)] internal static extern VCSSystem* CreateVCSSystem();
        [DllImport(Name)] internal static extern void ReleaseVCSSystem(VCSSystem* system);
        [DllImport(Name)] internal static extern VCSStatus Solve(VCSSystem* system, uint solveMode, [MarshalAs(UnmanagedType.U1)] bool cacheBeforeSolve);
        [DllImport(Name)] internal static extern void Solve1Body(VCSSystem* system, VCSRigidBody* body);
        [DllImport(Name)] internal static extern VCSRigidBody* CreateRigidBody(VCSSystem* system, double* position);
        [DllImport(Name)] internal static extern void GetRigidBodyPosition(VCSRigidBody* body, double* position);
        [DllImport(Name)] internal static extern void SetRigidBodyGrounded(VCSSystem* system, VCSRigidBody* body, [MarshalAs(UnmanagedType.U1)] bool grounded);
        /// <summary>
        /// Joins the two bodies with the joint of the constraint type; true when the joint is one a
        /// solve has to leave out (it is left out when disable is set).
        /// </summary>
        [DllImport(Name)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool AddJoint(VCSSystem* system, VCSRigidBody* body1, VCSRigidBody* body2, int constraintType, [MarshalAs(UnmanagedType.U1)] bool usePickPoints, [MarshalAs(UnmanagedType.U1)] bool disable);
    }
}

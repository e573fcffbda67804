/*
 * Wraps native VCS rigid body pointers with the assembly data the solver needs and runs assembly
 * constraint solves through them. The holder classes tie each rigid body to its occurrence path,
 * to a position matrix, to a partner body in a constrained pair, or to a child/root pair with its
 * constraint. FIVcsAssySolveContext keeps a map from integer ids to rigid bodies and one solver
 * system, which it creates on first use; it also finds bodies by occurrence path and runs solves.
 * FIAssySolver collects body positions, grounds bodies attached to fixed geometry, and solves,
 * retrying once with constraints disabled when asked. It then writes the solved positions back as
 * instance transforms and DWG block transforms.
 */
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core;

namespace Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil
{
    /// <summary>
    /// FreewayInventor layer has to handle component transformation, because GC does not store component transformation.
    /// Also the component transformation is needed to calculate and set the correct block transformation.
    /// This struct holds component transformation data.
    /// </summary>
    public class FIVcsTransformedInstanceData
    {
        /// <summary>
        /// Instance plus its transform before and after a move; all three are set once in the
        /// constructor and only read through the getters.
        /// </summary>
        private ComponentInstance mInstanceToModify;
        private Matrix3d mBeforeTransMatrix;
        private Matrix3d mAfterTransMatrix;

        public FIVcsTransformedInstanceData(ComponentInstance instanceToModify, Matrix3d beforeTransMatrix, Matrix3d afterTransMatrix)
        {
            mInstanceToModify = instanceToModify;
            mBeforeTransMatrix = beforeTransMatrix;
            mAfterTransMatrix = afterTransMatrix;
        }

        public ComponentInstance GetInstance()
        {
            return mInstanceToModify;
        }

        public Matrix3d GetBeforeTransMatrix()
        {
            return mBeforeTransMatrix;
        }

        public Matrix3d GetAfterTransMatrix()
        {
            return mAfterTransMatrix;
        }
    }

    /// <summary>
    /// Pairs a native VCSRigidBody pointer with the occurrence path it stands for; the pointer is
    /// stored and returned as given and never dereferenced in this class.
    /// </summary>
    public class FIVcsRigidBody
    {
        private unsafe VCSRigidBody* mBody;
        private FreewayOccurrencePath mOccurencePath;

        public unsafe FIVcsRigidBody(VCSRigidBody* body, FreewayOccurrencePath occurencePath)
        {
            mBody = body;
            mOccurencePath = occurencePath;
        }

        /// <summary>
        /// Leaves the occurrence path null, so GetOccurrencePath returns null for bodies built this
        /// way; use the other constructor where the path or component instance is needed.
        /// </summary>
        public unsafe FIVcsRigidBody(VCSRigidBody* body)
        {
            mBody = body;
        }

        public unsafe VCSRigidBody* GetVcsRigidBody()
        {
            return mBody;
        }

        public FreewayOccurrencePath GetOccurrencePath()
        {
            return mOccurencePath;
        }

        /// <summary>
        /// Reads the leaf instance of the stored occurrence path, which is the instance the body
        /// moves.
        /// </summary>
        public ComponentInstance GetComponentInstance()
        {
            return mOccurencePath.LeafComponentInstance;
        }
    }

    /// <summary>
    /// Links a rigid body to the component instance whose transform it drives and to a position
    /// matrix; SetPosition is the only mutator, so every holder of the same object sees the update.
    /// </summary>
    public class FIVcsRigidBodyPosition
    {
        private FIVcsRigidBody mpVCSRigidBody;
        private Matrix3d mpPosition;
        private ComponentInstance mInstanceToModify;

        public FIVcsRigidBodyPosition(FIVcsRigidBody pVCSRigidBody,
            ComponentInstance instance, Matrix3d position)
        {
            mpVCSRigidBody = pVCSRigidBody;
            mpPosition = position;
            mInstanceToModify = instance;
        }

        public FIVcsRigidBody GetRigidBody()
        {
            return mpVCSRigidBody;
        }

        public Matrix3d GetPosition()
        {
            return mpPosition;
        }

        public ComponentInstance GetInstance()
        {
            return mInstanceToModify;
        }

        public void SetPosition(Matrix3d pPosition)
        {
            mpPosition = pPosition;
        }
    }

    /// <summary>
    /// Pair of rigid bodies. The two rigid bodies are connected with a constraint.
    /// </summary>
    public class FIVcsRigidBodySet
    {
        /// <summary>
        /// Both ends of a constrained pair; the same position objects are also kept in the solver's
        /// flat position list.
        /// </summary>
        private FIVcsRigidBodyPosition mpVCSRigidBody1;
        private FIVcsRigidBodyPosition mpVCSRigidBody2;

        public FIVcsRigidBodySet(FIVcsRigidBodyPosition pVCSRigidBody1,
            FIVcsRigidBodyPosition pVCSRigidBody2)
        {
            mpVCSRigidBody1 = pVCSRigidBody1;
            mpVCSRigidBody2 = pVCSRigidBody2;
        }

        public FIVcsRigidBodyPosition GetRigidBodyPos1()
        {
            return mpVCSRigidBody1;
        }

        public FIVcsRigidBodyPosition GetRigidBodyPos2()
        {
            return mpVCSRigidBody2;
        }

        /// <summary>
        /// Returns VcsRigidBody of the parameter body. The parameter body needs to be either Pos1 or Pos2, otherwise returns null.
        /// </summary>
        /// <param name="rigidBody"></param>
        /// <returns></returns>
        public FIVcsRigidBodyPosition GetOtherRigidBody(FIVcsRigidBodyPosition rigidBody)
        {
            // Comparison is by reference, so a different object with equal contents gets null. If
            // both slots hold the same object, passing it returns that object again.
            FIVcsRigidBodyPosition leftGear = mpVCSRigidBody1;
            if(rigidBody == leftGear)
            {
                return mpVCSRigidBody2;
            }
            else if (rigidBody == mpVCSRigidBody2)
            {
                return leftGear;
            }
            return null;
        }
    }

    /// <summary>
    /// Records a constraint together with its child and root rigid bodies and the occurrence paths
    /// of each.
    /// </summary>
    public class FIVcsChildRootSet
    {

        private FreewayAssyConstraint mConstraint;
        private FIVcsRigidBody mpVCSRootBody;
        private FIVcsRigidBody mpVCSChildBody;
        private FreewayOccurrencePath mRootOccPath;
        private FreewayOccurrencePath mChildOccPath;

        /// <summary>
        /// The constructor takes the child body and path before the root ones, the reverse of the
        /// getter order, so check argument order when building one.
        /// </summary>
        public FIVcsChildRootSet(FreewayAssyConstraint constraint, FIVcsRigidBody pVCSChildBody, FIVcsRigidBody pVCSRootBody, FreewayOccurrencePath childOccPath, FreewayOccurrencePath rootOccPath)
        {
            mConstraint = constraint;
            mpVCSRootBody = pVCSRootBody;
            mpVCSChildBody = pVCSChildBody;
            mRootOccPath = rootOccPath;
            mChildOccPath = childOccPath;
        }

        public FIVcsRigidBody GetRootRigidBody()
        {
            return mpVCSRootBody;
        }

        public FIVcsRigidBody GetChildRigidBody()
        {
            return mpVCSChildBody;
        }

        public FreewayOccurrencePath GetRootOccPath()
        {
            return mRootOccPath;
        }

        public FreewayOccurrencePath GetChildOccPath()
        {
            return mChildOccPath;
        }

        public FreewayAssyConstraint GetConstraint()
        {
            return mConstraint;
        }

    }


    public partial class FIVcsAssySolveContext
    {
        private FreewayDocument mFwdoc;
        /// <summary>
        /// Created on first demand by Solve, GetFIVCSSystem or GetVCSSystem, each running
        /// InitExtCollDetector right after creation; later calls reuse the same system.
        /// </summary>
        private FIVCSSystem mpVCSSystem;
        /// <summary>
        /// Keys are the ids handed back through the rigidBodyId pointers; lookups by occurrence
        /// path scan the whole map.
        /// </summary>
        private Dictionary<uint, FIVcsRigidBody> mRigidBodyIdMap;
        private int mID;

        /// <summary>
        /// Starts with no solver system and an empty body map; nothing native is created until a
        /// solve or system accessor runs.
        /// </summary>
        public FIVcsAssySolveContext(FreewayDocument gcDocument)
        {
            mFwdoc = gcDocument;
            mpVCSSystem = null;
            mRigidBodyIdMap = new Dictionary<uint, FIVcsRigidBody>();
            mID = 0;
        }

        /// <summary>
        /// Perfom a solve iteration and update poistions of all rigid bodies in the system
        /// </summary>
        /// <returns> True if the solver converged </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Solve(int solveMode, [MarshalAs(UnmanagedType.U1)] bool bCacheBeforeSolve)
        {
            // Whichever entry point runs first creates the system; the null check keeps it to one
            // system per context.
            if (mpVCSSystem == null)
            {
                mpVCSSystem = new FIVCSSystem();
                mpVCSSystem.InitExtCollDetector();
            }

            // solveMode is cast to uint, so a negative mode becomes a large unsigned value rather
            // than failing.
            VCSStatus vcsStatus = mpVCSSystem.Solve((uint)solveMode, bCacheBeforeSolve);

            // Full convergence and reaching the minimum epsilon both count as success; every other
            // status returns false.
            if (vcsStatus == VCSStatus.VCS_MIN_EPS_REACHED || vcsStatus == VCSStatus.VCS_CONVERGED)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Given a Vcs rigid body (assuming it has no constraints), move it to its original position.
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Solve(VCSRigidBody* body)
        {
            if (mpVCSSystem == null)
            {
                mpVCSSystem = new FIVCSSystem();
                mpVCSSystem.InitExtCollDetector();
            }
            // The result of Solve1Body is not inspected, so this overload returns true whenever
            // the call returns normally.
            mpVCSSystem.Solve1Body(body);

            return true;
        }

        public FIVcsRigidBody GetRigidBody(int id)
        {
            // Returns null when no key matches the id after conversion to uint.
            if (mRigidBodyIdMap.ContainsKey((uint)id))
            {
                return mRigidBodyIdMap[(uint)id];
            }
            return null;
        }

        public int GetRigidBodiesCount()
        {
            return mRigidBodyIdMap.Count;
        }

        /// <summary>
        /// Linear scan for the body whose path IsSame as the given path. On a match the key is
        /// written through rigidBodyId. Otherwise null is returned and rigidBodyId is left
        /// untouched. With several matches, the first in dictionary enumeration order wins.
        /// </summary>
        public unsafe VCSRigidBody* GetExistingRigidBodyForOccPath(FreewayOccurrencePath occurrencePath, int* rigidBodyId)
        {
            foreach (uint Key in mRigidBodyIdMap.Keys)
            {
                FIVcsRigidBody vcsRigidBody = mRigidBodyIdMap[Key];
                FreewayOccurrencePath rigidBodyOccurrencePath = vcsRigidBody.GetOccurrencePath();
                if (rigidBodyOccurrencePath.IsSame(occurrencePath))
                {
                    *rigidBodyId = (int)Key;
                    return vcsRigidBody.GetVcsRigidBody();
                }
            }
            return null;
        }

        public unsafe VCSRigidBody* GetRigidBodyForOccPath(FreewayOccurrencePath occurrencePath, int* rigidBodyId)
        {
            // Reuses a matching body and calls CreateRigidBodyForOccPath only when the lookup
            // finds none; rigidBodyId is passed to whichever call runs.
            VCSRigidBody* body = GetExistingRigidBodyForOccPath(occurrencePath, rigidBodyId);
            if (body == null)
            {
                body = CreateRigidBodyForOccPath(occurrencePath, rigidBodyId);
            }
            return body;
        }

        /// <summary>
        /// Finds and returns if a rigid body exists with the given occurrence path that contains the occurrencePath parameter. 
        /// This function is used by drag solve to compare rigid bodies with prev selected rigid body.
        /// </summary>
        public unsafe VCSRigidBody* GetExistingRigidBodyForDrag(FreewayOccurrencePath occurrencePath, int* rigidBodyId)
        {
            foreach (uint Key in mRigidBodyIdMap.Keys)
            {
                FIVcsRigidBody vcsRigidBody = mRigidBodyIdMap[Key];
                FreewayOccurrencePath rigidBodyOccurrencePath = vcsRigidBody.GetOccurrencePath();
                // Looser than GetExistingRigidBodyForOccPath: either the given path contains the
                // body's path, or both end at the same leaf instance by reference. Either
                // condition alone selects the body.
                if (occurrencePath.Contains(rigidBodyOccurrencePath)|| rigidBodyOccurrencePath.LeafComponentInstance == occurrencePath.LeafComponentInstance)
                {
                    *rigidBodyId = (int)Key;
                    return vcsRigidBody.GetVcsRigidBody();
                }
            }
            return null;
        }

        /// <summary>
        /// Only a primary system exists; passing false returns null without creating anything.
        /// </summary>
        private FIVCSSystem GetFIVCSSystem([MarshalAs(UnmanagedType.U1)] bool bPrimary)
        {
            if (bPrimary)
            {
                if (mpVCSSystem == null)
                {
                    mpVCSSystem = new FIVCSSystem();
                    mpVCSSystem.InitExtCollDetector();
                }
                return mpVCSSystem;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same on-demand creation as GetFIVCSSystem, then unwraps to the native VCSSystem pointer;
        /// non-primary requests return null.
        /// </summary>
        private unsafe VCSSystem* GetVCSSystem([MarshalAs(UnmanagedType.U1)] bool bPrimary)
        {
            FIVCSSystem vcsSystem;
            if (bPrimary)
            {
                if (mpVCSSystem == null)
                {
                    mpVCSSystem = new FIVCSSystem();
                    mpVCSSystem.InitExtCollDetector();
                }

                vcsSystem = mpVCSSystem;
            }
            else
            {
                vcsSystem = null;
            }
            if (vcsSystem == null)
            {
                return null;
            }
            return vcsSystem.GetVCSSystem();
        }

        /// <summary>
        /// Truncates each path to at most its first two entries, because of the break after index
        /// 1. A path of length 4 keeps entries 0 and 1, length 1 keeps entry 0, and length 0 gives
        /// an empty path.
        /// </summary>
        private void GetNewOccPaths(FreewayOccurrencePath occPath1, FreewayOccurrencePath occPath2,
            out FreewayOccurrencePath newOccPath1, out FreewayOccurrencePath newOccPath2)
        {


            PathedObject tempOccPath = new PathedObject();
            for (int i = 0; i < occPath1.Length; i++)
            {
                tempOccPath.Push(occPath1[i]);
                if (i == 1)
                {
                    break;
                }
            }
            newOccPath1 = new FreewayOccurrencePath(tempOccPath);

            tempOccPath = new PathedObject();
            for (int j = 0; j < occPath2.Length; j++)
            {
                tempOccPath.Push(occPath2[j]);
                if (j == 1)
                {
                    break;
                }
            }
            newOccPath2 = new FreewayOccurrencePath(tempOccPath);
        }

    }


    public partial class FIAssySolver : AssySolver
    {
        private FreewayDocument mFwdoc;
        /// <summary>
        /// Filled by GetPostOrderComponentsList in children-first order with no duplicates.
        /// </summary>
        private List<FreewayComponent> mPostOrderComponents;
        /// <summary>
        /// One entry per body per StoreComponentInstancePosition call, so a body can appear several
        /// times; SetFinalComponentInstancePosition uses only its first entry.
        /// </summary>
        private List<FIVcsRigidBodyPosition> mRigidBodyPositions;
        private List<FIVcsRigidBodySet> mRigidBodyPositionsSet;
        /// <summary>
        /// When null, GroundFixedEntities chooses grounded bodies from fixed track geometry; when
        /// set, that method does nothing.
        /// </summary>
        private List<FreewayOccurrencePath> mOccurrencePathsToGround;
        private FIVcsAssySolveContext mVcsSolveContext;
        private FreewayAssyConstraint mConstraintToCreateOrEdit;
        private bool mPreview;
        private bool mSameConstraintExists;
        /// <summary>
        /// A null drag path is one of the conditions UsePickPoints requires before it returns true.
        /// </summary>
        private FreewayOccurrencePath mDragOccPath;
        private int mDragBodyId;
        private Point3d mDragLastPosition;

        /// <summary>
        /// mOccurrencePathsToGround and mDragOccPath start null; the solve context is created here
        /// and replaced by ClearSolveParameters.
        /// </summary>
        public FIAssySolver(FreewayDocument gcDocument)
        {
            mFwdoc = gcDocument;
            mPreview = false;
            mSameConstraintExists = false;

            mPostOrderComponents = new List<FreewayComponent>();
            mVcsSolveContext = new FIVcsAssySolveContext(mFwdoc);
            mRigidBodyPositions = new List<FIVcsRigidBodyPosition>();
            mRigidBodyPositionsSet = new List<FIVcsRigidBodySet>();

            mConstraintToCreateOrEdit = null;
        }

        /// <summary>
        /// Overridden AssySolver method to solve the sytem. Contains checks to check joints which need to be disabled during VCS solve, for e.g Mates
        /// For such cases, the constraint is disabled and the solve is performed
        /// </summary>
        /// <returns></returns>
        public override FreewayErrorCode SolveAllConstraints()
        {
            bool bDisableConstraints = false;

            // First pass runs with constraint disabling off; the callee may set
            // bDisableConstraints to ask for a second pass.
            FreewayErrorCode errorCode = Solve(false, ref bDisableConstraints);

            if (bDisableConstraints)
            {
                ClearSolveParameters();
                errorCode = Solve(true, ref bDisableConstraints);
            }

            return errorCode;
        }

        /// <summary>
        /// Sets the preview state
        /// </summary>
        /// <param name="preview"></param>
        public void SetPreview([MarshalAs(UnmanagedType.U1)] bool preview)
        {
            // Passed to SetChildToParentTransform whenever final positions are written back.
            mPreview = preview;
        }

        public void SetOccurrencePathsToGround(List<FreewayOccurrencePath> occurrencePaths)
        {
            // The list is kept by reference; any non-null value turns GroundFixedEntities into a
            // no-op.
            mOccurrencePathsToGround = occurrencePaths;
        }

        public void SetConstraintToCreateOrEdit(FreewayAssyConstraint constraint)
        {
            mConstraintToCreateOrEdit = constraint;
        }

        /// <summary>
        /// Gets whether there is a constraint which is already inserted after doing Preview solve
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SameConstraintExists()
        {
            return mSameConstraintExists;
        }

        private void GetPostOrderComponentsList(ComponentInstance componentInst)
        {
            // Depth-first walk that adds a component only after all its referenced instances are
            // visited, so sub-components come before their parents. A component reached through
            // several instances is kept once. Children that are not FreewayComponent are skipped
            // with their subtrees.
            FreewayComponent freewayComponent = componentInst.Child as FreewayComponent;
            if (freewayComponent != null)
            {
                foreach (ComponentInstance compInstance in freewayComponent.ReferencedComponentInstances)
                {
                    GetPostOrderComponentsList(compInstance);
                }
                if (!mPostOrderComponents.Contains(freewayComponent))
                {
                    mPostOrderComponents.Add(freewayComponent);
                }
            }
        }

        /// <summary>
        /// Wherever position of a component instance has changed in GC, the position is set in FreewayInventor
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SetFinalComponentInstancePosition()
        {
            bool updated = false;
            // Ensures a body listed several times in mRigidBodyPositions is written only once,
            // using its first entry's instance and position.
            List<FIVcsRigidBody> processedBodies = new List<FIVcsRigidBody>();
            foreach (FIVcsRigidBodyPosition vcsBodyPosition in mRigidBodyPositions)
            {
                FIVcsRigidBody vcsRigidBody = vcsBodyPosition.GetRigidBody();
                if(processedBodies.Contains(vcsRigidBody))
                {
                    continue;
                }

                processedBodies.Add(vcsRigidBody);

                ComponentInstance compInstance = vcsBodyPosition.GetInstance();

                FreewayComponentInstance freewayComponentInstance = compInstance as FreewayComponentInstance;
                Matrix3d transformMatrix = vcsBodyPosition.GetPosition();
                Matrix3d bodyNetTransform = Matrix3d.Identity;

                //1. Calculate the net transform of the rigid body. We do not want to calculate the net transform of every occurrence in 
                //    the rigid body. Just calculate it for every occurrence in the rigid body's path (occurrence path)
                foreach (ComponentInstance instance in vcsRigidBody.GetOccurrencePath().AllInstances())
                {
                    //1b. Get the inverse of the component instance's transform to convert the
                    // component to global coordinates.
                    Matrix3d instanceInvTransMatrix =
                        instance.ChildToParentTransform;
                    instanceInvTransMatrix.invert();
                    // Example: for path A, B, C with compInstance C and solved position P, the
                    // loop yields inv(A)·inv(B)·P, where each letter is that instance's
                    // child-to-parent transform. The test is by reference, so P replaces whichever
                    // path entry is the instance itself.
                    if(instance != compInstance)
                    {
                        bodyNetTransform = bodyNetTransform * instanceInvTransMatrix;
                    }
                    else//1d. last component in occ path, produce proper body net transform
                    {
                        bodyNetTransform = bodyNetTransform * transformMatrix;
                    }
                }

                //2. Compare the 2 matrices, bodyNetTransform and the instance's current transform. If they are same then skip.
                bool bTransformMatricesSame = true;

                // Walks the 16 entries in groups of four: i is the start of each group and j the
                // offset in it. The first entry whose difference is not zero under Tol.defaultTol
                // ends both loops.
                for (int i = 0; i < 16; i += 4)
                {
                    int j;
                    for (j = 0; j < 4; j++)
                    {
                        Matrix3d newInstanceMatrix = compInstance.ChildToParentTransform;


                        double transMatrix = newInstanceMatrix[i + j];

                        double epsilon = Math.Abs(transMatrix - bodyNetTransform[i + j]);

                        if (!Tol.defaultTol.isZero(epsilon))
                            break;
                    }
                    // j is below 4 only when the inner loop broke early on a differing entry.
                    if (j < 4)
                    {
                        bTransformMatricesSame = false;
                        break;
                    }

                }

                if (bTransformMatricesSame == false)
                {
                    // The new transform is written first. Then every occurrence of compInstance
                    // under the active model's root instance is found, so the DWG blocks of all of
                    // them can be refreshed.
                    freewayComponentInstance.SetChildToParentTransform(bodyNetTransform, mPreview);
                    ComponentInstance modelInstance = (mFwdoc.ActiveModelSheet as ModelSheet3D).Model.ComponentInstance;
                    FreewayOccurrencePath foundInstancePath = new FreewayOccurrencePath();
                    List<FreewayOccurrencePath> occurrenceList = new List<FreewayOccurrencePath>();
                    ComponentUtil.RecursivelyFindInstance(compInstance, modelInstance, foundInstancePath, occurrenceList);
                    // RecursivelySetBlockTransform extends and trims the paths in occurrenceList
                    // in place while it descends.
                    this.RecursivelySetBlockTransform(compInstance, occurrenceList);

                    if (!updated)
                    {
                        updated = true;
                    }
                }
            }
            // True when at least one instance transform was rewritten.
            return updated;
        }

        //2. Store position of the component (rigid body position is same as comp position) in GC to be stored in Freeway Inventor later (saved in Undo database)
        private void StoreComponentInstancePosition(int id1, int id2)
        {
            // Both ids must resolve to bodies; if either is missing, nothing is stored.
            FIVcsRigidBody rigidBody1 = mVcsSolveContext.GetRigidBody(id1);
            FIVcsRigidBody rigidBody2 = mVcsSolveContext.GetRigidBody(id2);

            // Positions start as default(Matrix3d); the stored objects can receive real values
            // later through SetPosition.
            Matrix3d rigidBodyPosition1 = default(Matrix3d);
            Matrix3d rigidBodyPosition2 = default(Matrix3d);
            if (rigidBody1 != null && rigidBody2 != null)
            {
                List<ComponentInstance> instanceList1 = new List<ComponentInstance>(rigidBody1.GetOccurrencePath().AllInstances());
                // The last instance on each body's occurrence path is taken as the instance whose
                // transform the body drives.
                FIVcsRigidBodyPosition vcsRigidBodyPosition1 = new FIVcsRigidBodyPosition(rigidBody1, instanceList1[instanceList1.Count - 1], rigidBodyPosition1);
                mRigidBodyPositions.Add(vcsRigidBodyPosition1);

                List<ComponentInstance> instanceList2 = new List<ComponentInstance>(rigidBody2.GetOccurrencePath().AllInstances());
                FIVcsRigidBodyPosition vcsRigidBodyPosition2 = new FIVcsRigidBodyPosition(rigidBody2, instanceList2[instanceList2.Count - 1], rigidBodyPosition2);

                mRigidBodyPositions.Add(vcsRigidBodyPosition2);
                // The pair references the same two position objects just added to the flat list.
                mRigidBodyPositionsSet.Add(new FIVcsRigidBodySet(vcsRigidBodyPosition1, vcsRigidBodyPosition2));
            }
        }

        private void RecursivelySetBlockTransform(ComponentInstance componentInst, List<FreewayOccurrencePath> gcOccurrenceList)
        {

            //1. recursively traverse all the occurrences and set the transform
            foreach (FreewayOccurrencePath occurrencePath in gcOccurrenceList)
            {
                // Every path in the list is an occurrence of the current instance. Its
                // NetTransformation is written to the block named by the handle.
                ulong gcIHandle = mFwdoc.GetHandle(occurrencePath);

                //2. if the gc model is non-drawing, skip it
                if (gcIHandle != 0)
                {
                    //3. set the block transform
                    Matrix3d netTransformation = occurrencePath.NetTransformation;
                    FIRealDwg.SetDWGBlockTransform(gcIHandle, netTransformation);
                }
            }

            //4. Recursively traverse and find the occurence of the parameter occurrence
            FreewayComponent freewayComponent = componentInst.Child as FreewayComponent;
            if (freewayComponent != null)
            {
                // Each occurrence path is extended with the child before recursing and trimmed
                // right after, so on return the list is as the caller passed it. Without the Pop,
                // later siblings would get wrong paths. Example: paths [R,X] and [R,Y,X] with
                // child C become [R,X,C] and [R,Y,X,C] for the recursive call.
                foreach (ComponentInstance compInstance in freewayComponent.ReferencedComponentInstances)
                {
                    foreach (FreewayOccurrencePath occurrencePath in gcOccurrenceList)
                    {
                        occurrencePath.Push(compInstance);
                    }

                    RecursivelySetBlockTransform(compInstance, gcOccurrenceList);

                    foreach (FreewayOccurrencePath occurrencePath in gcOccurrenceList)
                    {
                        occurrencePath.Pop();
                    }
                }
            }

        }

        /// <summary>
        /// Checks constraint whether its opposed or is drag solve or pick points are enabled and no occurrence path is selected. In this scenario,
        /// its better not to use the pick points as its free drag solve or opposed constraint. The constraints with pick points only
        /// should be handled through pick points only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool UsePickPoints(FreewayAssyConstraint constraint, [MarshalAs(UnmanagedType.U1)] bool opposed)
        {
            // Returns true only when all checks hold: no drag path, a dragging or opposed
            // constraint, a constraint being created or edited, snap selection off, and the
            // constraint's own UsePickPoints set; any failed check returns false.
            if (mDragOccPath == null)
            {
                if (constraint.FreewayAssyData.Dragging || opposed)
                {
                    if (mConstraintToCreateOrEdit != null && !constraint.FreewayAssyData.SnapSelection)
                    {
                        if (constraint.UsePickPoints)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private void GroundFixedEntities(FreewayAssyConstraint constraint, int id1, int id2)
        {
            // Runs only without an explicit ground list and with both ids valid, -1 marking a
            // missing body; both ids are then looked up and dereferenced directly.
            if (mOccurrencePathsToGround == null && id1 != -1 && id2 != -1)
            {
                FreewayOccurrencePath occPath1 = mVcsSolveContext.GetRigidBody(id1).GetOccurrencePath();
                FreewayOccurrencePath occPath2 = mVcsSolveContext.GetRigidBody(id2).GetOccurrencePath();

                // Geometry 1 takes priority, and geometry 2 is checked only when geometry 1 is not
                // fixed. The body whose path lies in the fixed geometry's path is grounded and the
                // other is freed. If neither path is contained, grounding is left unchanged.
                if (constraint.FreewayTrackGeometry1.IsFixed())
                {
                    if (constraint.FreewayTrackGeometry1.OccurrencePath.Contains(occPath1))
                    {
                        mVcsSolveContext.SetRigidBodyGrounded(id1, true);
                        mVcsSolveContext.SetRigidBodyGrounded(id2, false);
                    }
                    else if (constraint.FreewayTrackGeometry1.OccurrencePath.Contains(occPath2))
                    {
                        mVcsSolveContext.SetRigidBodyGrounded(id2, true);
                        mVcsSolveContext.SetRigidBodyGrounded(id1, false);
                    }
                }
                else if(constraint.FreewayTrackGeometry2.IsFixed())
                {
                    if (constraint.FreewayTrackGeometry2.OccurrencePath.Contains(occPath1))
                    {
                        mVcsSolveContext.SetRigidBodyGrounded(id1, true);
                        mVcsSolveContext.SetRigidBodyGrounded(id2, false);
                    }
                    else if (constraint.FreewayTrackGeometry2.OccurrencePath.Contains(occPath2))
                    {
                        mVcsSolveContext.SetRigidBodyGrounded(id2, true);
                        mVcsSolveContext.SetRigidBodyGrounded(id1, false);
                    }
                }

            }
        }

        private void ClearSolveParameters()
        {
            // A new context drops the rigid body map and the solver system, so the next solve
            // rebuilds both. Preview, ground paths, the constraint to create or edit, and drag
            // fields are kept.
            mVcsSolveContext = new FIVcsAssySolveContext(mFwdoc);
            mPostOrderComponents.Clear();
            mRigidBodyPositions.Clear();
            mRigidBodyPositionsSet.Clear();
            mSameConstraintExists = false;
        }

    }



}

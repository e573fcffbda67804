/*
 * Checks the assembly constraints of a set of components and marks each one valid or invalid, and
 * supplies helpers for occurrence paths, bodies and geometry kinds. ValidateAssyConstraints takes
 * each component's constraints in the order GetOrderedConstraints returns. For each constraint it
 * checks that both occurrence chains, headed by the instance from GetParentInstance, are still
 * linked parent to child. For Mate, Insert and Axis constraints it then checks that tagged faces
 * or edges still resolve to bodies, found through GetBodyFromTag or GetBodyFromEdge, and that work
 * planes or axes are still held by their component. Each outcome is recorded only by calling
 * SetValidity on the constraint, with the caller's preview flag passed through.
 */
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;


namespace Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil
{
	public partial class FIAssemblyUtil
	{
		/// <summary>
		/// Sets validity on the constraints of every component in the list. The same list also
		/// serves as the search space for resolving tagged faces and edges to bodies, so a body
		/// owned by a component outside the list makes the constraint invalid.
		/// </summary>
		public unsafe static void ValidateAssyConstraints(List<FreewayComponent> components, bool preview)
		{
			for (int i = 0; i < components.Count; i++)
			{
				FreewayComponent component = components[i];
					// Constraints whose two occurrence paths have equal length come last in this
					// order. All other constraints keep their stored order ahead of them.
					List<FreewayAssyConstraint> orderedConstraints = FIAssemblyUtil.GetOrderedConstraints(component);
					for(int j = 0; j < orderedConstraints.Count; j++)
					{
						FreewayAssyConstraint constraint = orderedConstraints[j];
							// Both flags start false. A chain with no instances is never walked,
							// so it stays unattached and the constraint fails at the end.
							bool path1Attached = false;
							bool path2Attached = false;
							FreewayOccurrencePath pathedObject = constraint.FreewayTrackGeometry1.OccurrencePath;
							FreewayOccurrencePath pathedObject2 = constraint.FreewayTrackGeometry2.OccurrencePath;
							// If either occurrence path is null, the checks are skipped and the
							// constraint falls through to the final invalid mark.
							if (pathedObject != null && pathedObject2 != null)
							{
								List<ComponentInstance> chain1 = new List<ComponentInstance>(pathedObject.AllInstances());
								List<ComponentInstance> chain2 = new List<ComponentInstance>(pathedObject2.AllInstances());
								ComponentInstance parentInstance = FIAssemblyUtil.GetParentInstance(constraint);
								// The instance that owns the constraint goes at the front of both
								// chains, so its own link to its parent is checked too. When it has
								// no occurrence, nothing is added and an empty chain fails.
								if (parentInstance != null)
								{
									chain1.Insert(0, parentInstance);
									chain2.Insert(0, parentInstance);
								}
								// An instance with no parent counts as attached. An instance
								// missing from its parent's ReferencedComponentInstances stops the
								// walk with false. The flag therefore ends true only when every
								// instance in the chain passes.
								foreach (ComponentInstance componentInstance in chain1)
								{
									if (componentInstance.Parent == null)
									{
										path1Attached = true;
									}
									else
									{
										if (componentInstance.Parent.ReferencedComponentInstances.FindIndex(componentInstance) < 0)
										{
											path1Attached = false;
											break;
										}
										path1Attached = true;
									}
								}
								foreach (ComponentInstance componentInstance2 in chain2)
								{
									if (componentInstance2.Parent == null)
									{
										path2Attached = true;
									}
									else
									{
										if (componentInstance2.Parent.ReferencedComponentInstances.FindIndex(componentInstance2) < 0)
										{
											path2Attached = false;
											break;
										}
										path2Attached = true;
									}
								}
								// If either chain is detached, the type checks below are skipped
								// and control reaches the invalid mark after this block.
								if (path1Attached && path2Attached)
								{
									// A Mate constraint needs both entities. A tagged entity must
									// resolve to a face, and the face's body must be found among
									// the components and must belong to the leaf component of its
									// own path.
									if (constraint.GetConstraintType() == FreewayAssyConstraint.ConstraintType.Mate)
									{
										IConstrainableEntity freewayTrackGeometry = constraint.FreewayTrackGeometry1;
										IConstrainableEntity freewayTrackGeometry2 = constraint.FreewayTrackGeometry2;
										if (freewayTrackGeometry != null && freewayTrackGeometry2 != null)
										{
											new FIMatchFilter();
											object constrainableEntity = freewayTrackGeometry.GetConstrainableEntity();
											object constrainableEntity2 = freewayTrackGeometry2.GetConstrainableEntity();
											if (constrainableEntity != null && constrainableEntity2 != null)
											{
												TagIdType tagIdType = constrainableEntity as TagIdType;
												TagIdType tagIdType2 = constrainableEntity2 as TagIdType;
												if (tagIdType != null)
												{
													FACE* face1 = (FACE*)FITagUtil.FIGetFaceFromTag(tagIdType);
													TagIdType bodyFromFace = FIBodyUtility.GetBodyFromFace(tagIdType);
													// The face's owning body tag is resolved by asking
													// the components in list order, and the first
													// component that knows the tag wins.
													Body bodyFromTag = FIAssemblyUtil.GetBodyFromTag(components, bodyFromFace);
													bool bodyOutsideLeaf1 = true;
													// The body must be one of the leaf component's own
													// bodies. A body that exists elsewhere in the
													// assembly still makes the constraint invalid.
													foreach (Body body in pathedObject.LeafFreewayComponent.Bodies)
													{
														if (body == bodyFromTag)
														{
															bodyOutsideLeaf1 = false;
															break;
														}
													}
													if (bodyOutsideLeaf1 || bodyFromTag == null)
													{
														constraint.SetValidity(false, preview, true);
														continue;
													}
													if (face1 == null)
													{
														constraint.SetValidity(false, preview, true);
														continue;
													}
												}
												if (tagIdType2 != null)
												{
													FACE* face2 = (FACE*)FITagUtil.FIGetFaceFromTag(tagIdType2);
													TagIdType bodyFromFace2 = FIBodyUtility.GetBodyFromFace(tagIdType2);
													Body bodyFromTag2 = FIAssemblyUtil.GetBodyFromTag(components, bodyFromFace2);
													bool bodyOutsideLeaf2 = true;
													foreach (Body body2 in pathedObject2.LeafFreewayComponent.Bodies)
													{
														if (body2 == bodyFromTag2)
														{
															bodyOutsideLeaf2 = false;
															break;
														}
													}
													if (bodyOutsideLeaf2 || bodyFromTag2 == null)
													{
														constraint.SetValidity(false, preview, true);
														continue;
													}
													if (face2 == null)
													{
														constraint.SetValidity(false, preview, true);
														continue;
													}
												}
												// A work plane is valid only while its component
												// still lists it in WorkFeatures or Origin. An
												// entity that is neither a tag nor a work plane
												// passes these checks and is marked valid.
												FreewayWorkPlane freewayWorkPlane = constrainableEntity as FreewayWorkPlane;
												FreewayWorkPlane freewayWorkPlane2 = constrainableEntity2 as FreewayWorkPlane;
												if (freewayWorkPlane != null && !((FreewayComponent)freewayWorkPlane.Component).WorkFeatures.Find(freewayWorkPlane) && !((FreewayComponent)freewayWorkPlane.Component).Origin.Find(freewayWorkPlane))
												{
													constraint.SetValidity(false, preview, true);
													continue;
												}
												if (freewayWorkPlane2 != null && !((FreewayComponent)freewayWorkPlane2.Component).WorkFeatures.Find(freewayWorkPlane2) && !((FreewayComponent)freewayWorkPlane2.Component).Origin.Find(freewayWorkPlane2))
												{
													constraint.SetValidity(false, preview, true);
													continue;
												}
												constraint.SetValidity(true, preview, true);
												continue;
											}
										}
										// Reached when a track geometry or its constrainable
										// entity is null.
										constraint.SetValidity(false, preview, true);
										continue;
									}
									// An Insert constraint checks edges rather than faces. A
									// tagged entity needs a body found through GetBodyFromEdge and
									// a non-null edge, with no check against the leaf component's
									// bodies. Work axes are then checked the same way as work
									// planes are for Mate.
									if (constraint.GetConstraintType() == FreewayAssyConstraint.ConstraintType.Insert)
									{
										IConstrainableEntity freewayTrackGeometry = constraint.FreewayTrackGeometry1;
										IConstrainableEntity freewayTrackGeometry2 = constraint.FreewayTrackGeometry2;
										if (freewayTrackGeometry != null && freewayTrackGeometry2 != null)
										{
											new FIMatchFilter();
											// The second geometry's entity is read before the
											// first's. Both get the same checks, so the order
											// does not change the result.
											object constrainableEntity2 = freewayTrackGeometry2.GetConstrainableEntity();
											object constrainableEntity = freewayTrackGeometry.GetConstrainableEntity();
											if (constrainableEntity != null && constrainableEntity2 != null)
											{
												TagIdType tagIdType = constrainableEntity as TagIdType;
												TagIdType tagIdType2 = constrainableEntity2 as TagIdType;
												if (tagIdType != null)
												{
													EDGE* edge1 = (EDGE*)FITagUtil.FIGetEdgeFromTag(tagIdType);
													if (FIAssemblyUtil.GetBodyFromEdge(components, tagIdType) == null)
													{
														constraint.SetValidity(false, preview, true);
														continue;
													}
													if (edge1 == null)
													{
														constraint.SetValidity(false, preview, true);
														continue;
													}
												}
												if (tagIdType2 != null)
												{
													EDGE* edge2 = (EDGE*)FITagUtil.FIGetEdgeFromTag(tagIdType2);
													if (FIAssemblyUtil.GetBodyFromEdge(components, tagIdType2) == null)
													{
														constraint.SetValidity(false, preview, true);
														continue;
													}
													if (edge2 == null)
													{
														constraint.SetValidity(false, preview, true);
														continue;
													}
												}
												FreewayWorkAxis freewayWorkAxis = constrainableEntity as FreewayWorkAxis;
												FreewayWorkAxis freewayWorkAxis2 = constrainableEntity2 as FreewayWorkAxis;
												if (freewayWorkAxis != null && !((FreewayComponent)freewayWorkAxis.Component).WorkFeatures.Find(freewayWorkAxis) && !((FreewayComponent)freewayWorkAxis.Component).Origin.Find(freewayWorkAxis))
												{
													constraint.SetValidity(false, preview, true);
													continue;
												}
												if (freewayWorkAxis2 != null && !((FreewayComponent)freewayWorkAxis2.Component).WorkFeatures.Find(freewayWorkAxis2) && !((FreewayComponent)freewayWorkAxis2.Component).Origin.Find(freewayWorkAxis2))
												{
													constraint.SetValidity(false, preview, true);
													continue;
												}
												constraint.SetValidity(true, preview, true);
												continue;
											}
										}
										constraint.SetValidity(false, preview, true);
										continue;
									}
									// An Axis constraint accepts a tag that is a face or an edge.
									// Each kind that resolves must lead to a body in the
									// components, and a tag that resolves to neither passes
									// through. Both work planes and work axes are then checked for
									// membership.
									if (constraint.GetConstraintType() == FreewayAssyConstraint.ConstraintType.Axis)
									{
										IConstrainableEntity freewayTrackGeometry = constraint.FreewayTrackGeometry1;
										IConstrainableEntity freewayTrackGeometry2 = constraint.FreewayTrackGeometry2;
										if (freewayTrackGeometry != null && freewayTrackGeometry2 != null)
										{
											new FIMatchFilter();
											object constrainableEntity = freewayTrackGeometry.GetConstrainableEntity();
											object constrainableEntity2 = freewayTrackGeometry2.GetConstrainableEntity();
											if (constrainableEntity != null && constrainableEntity2 != null)
											{
												TagIdType tagIdType = constrainableEntity as TagIdType;
												TagIdType tagIdType2 = constrainableEntity2 as TagIdType;
												if (tagIdType != null)
												{
													if (FITagUtil.FIGetFaceFromTag(tagIdType) != null)
													{
														TagIdType bodyFromFace = FIBodyUtility.GetBodyFromFace(tagIdType);
														if (FIAssemblyUtil.GetBodyFromTag(components, bodyFromFace) == null)
														{
															constraint.SetValidity(false, preview, true);
															continue;
														}
													}
													if (FITagUtil.FIGetEdgeFromTag(tagIdType) != null && FIAssemblyUtil.GetBodyFromEdge(components, tagIdType) == null)
													{
														constraint.SetValidity(false, preview, true);
														continue;
													}
												}
												if (tagIdType2 != null)
												{
													if (FITagUtil.FIGetFaceFromTag(tagIdType2) != null)
													{
														TagIdType bodyFromFace2 = FIBodyUtility.GetBodyFromFace(tagIdType2);
														if (FIAssemblyUtil.GetBodyFromTag(components, bodyFromFace2) == null)
														{
															constraint.SetValidity(false, preview, true);
															continue;
														}
													}
													if (FITagUtil.FIGetEdgeFromTag(tagIdType2) != null && FIAssemblyUtil.GetBodyFromEdge(components, tagIdType2) == null)
													{
														constraint.SetValidity(false, preview, true);
														continue;
													}
												}
												FreewayWorkPlane freewayWorkPlane = constrainableEntity as FreewayWorkPlane;
												FreewayWorkPlane freewayWorkPlane2 = constrainableEntity2 as FreewayWorkPlane;
												if (freewayWorkPlane != null && !((FreewayComponent)freewayWorkPlane.Component).WorkFeatures.Find(freewayWorkPlane) && !((FreewayComponent)freewayWorkPlane.Component).Origin.Find(freewayWorkPlane))
												{
													constraint.SetValidity(false, preview, true);
													continue;
												}
												if (freewayWorkPlane2 != null && !((FreewayComponent)freewayWorkPlane2.Component).WorkFeatures.Find(freewayWorkPlane2) && !((FreewayComponent)freewayWorkPlane2.Component).Origin.Find(freewayWorkPlane2))
												{
													constraint.SetValidity(false, preview, true);
													continue;
												}
												// The work axis checks run only after both work
												// plane checks pass, so an entity that fails the
												// plane check never reaches them.
												FreewayWorkAxis freewayWorkAxis = constrainableEntity as FreewayWorkAxis;
												FreewayWorkAxis freewayWorkAxis2 = constrainableEntity2 as FreewayWorkAxis;
												if (freewayWorkAxis != null && !((FreewayComponent)freewayWorkAxis.Component).WorkFeatures.Find(freewayWorkAxis) && !((FreewayComponent)freewayWorkAxis.Component).Origin.Find(freewayWorkAxis))
												{
													constraint.SetValidity(false, preview, true);
													continue;
												}
												if (freewayWorkAxis2 != null && !((FreewayComponent)freewayWorkAxis2.Component).WorkFeatures.Find(freewayWorkAxis2) && !((FreewayComponent)freewayWorkAxis2.Component).Origin.Find(freewayWorkAxis2))
												{
													constraint.SetValidity(false, preview, true);
													continue;
												}
												constraint.SetValidity(true, preview, true);
												continue;
											}
										}
										constraint.SetValidity(false, preview, true);
										continue;
									}
									// An attached constraint of any other type is skipped here, so
									// its validity is left as it was.
									continue;
								}
							}
							// Reached when a path is null or either chain is detached.
							constraint.SetValidity(false, preview, true);
					}
			}
		}

		/// <summary>
		/// Finds the deepest component instance shared by both paths and returns its Child as a
		/// FreewayComponent, or null if no shared instance is found. The elements after that
		/// instance are pushed onto the two ref paths, so callers should pass them empty. For
		/// example, with path1 [A, B, x] and path2 [A, B, y], where A and B are instances, the
		/// match is B at index 1. occurrencePath1 gets x, occurrencePath2 gets y, and B.Child is
		/// returned.
		/// </summary>
		public static FreewayComponent GetClosetCommonParentComponent(FreewayOccurrencePath path1, FreewayOccurrencePath path2, ref PathedObject occurrencePath1, ref PathedObject occurrencePath2)
		{
			// The match below requires the prefix check to return true.
			bool expectedPrefixMatch = true;
			PathedObject subPath1 = new PathedObject();
			// Scanning from the end means the first match found is the deepest shared instance.
			// subPath1 grows by prepending, so it always holds path1 from i to the end.
			for (int i = path1.Length - 1; i >= 0; i--)
			{
				FreewayComponentInstance freewayComponentInstance = path1[i] as FreewayComponentInstance;
				subPath1.AddFirst(path1[i]);
				if (freewayComponentInstance != null)
				{
					PathedObject subPath2 = new PathedObject();
					for (int j = path2.Length - 1; j >= 0; j--)
					{
						FreewayComponentInstance freewayComponentInstance2 = path2[j] as FreewayComponentInstance;
						subPath2.AddFirst(path2[j]);
						// The prefix check uses path1's index i for both paths, so the shared
						// instance must also be preceded by identical elements at the same
						// positions in path2.
						if (freewayComponentInstance2 != null && freewayComponentInstance == freewayComponentInstance2 && FIAssemblyUtil.ArePathsUnique(path1, path2, i) == expectedPrefixMatch)
						{
							// Index 0 of each sub-path is the shared instance itself, so only the
							// elements after it are copied.
							for (int k = 1; k < subPath1.Length; k++)
							{
								occurrencePath1.Push(subPath1[k]);
							}
							for (int l = 1; l < subPath2.Length; l++)
							{
								occurrencePath2.Push(subPath2[l]);
							}
							// When the shared instance is the last element of a path, that path
							// gets the instance itself, so it does not stay empty.
							if (occurrencePath1.Length == 0)
							{
								occurrencePath1.AddFirst(path1[i]);
							}
							if (occurrencePath2.Length == 0)
							{
								occurrencePath2.AddFirst(path2[j]);
							}
							return freewayComponentInstance.Child as FreewayComponent;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns true when both paths hold equal elements at every position from index down to 0,
		/// and false at the first difference. A negative index returns true. Both paths must be at
		/// least index+1 long.
		/// </summary>
		public static bool ArePathsUnique(PathedObject path1, PathedObject path2, int index)
		{
			for (int i = index; i >= 0; i--)
			{
				if (path1[i] != path2[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns true if any other constraint across the components is unsuppressed, currently
		/// valid, and joins the same two entities in either order. The check is a reference
		/// inequality on the constraint itself, so the given constraint never matches itself.
		/// </summary>
		public static bool SameConstraintExists(List<FreewayComponent> components, FreewayAssyConstraint constraint)
		{
			foreach (FreewayComponent freewayComponent in components)
			{
				foreach (FreewayAssyConstraint freewayAssyConstraint in freewayComponent.AssyConstraints)
				{
					if (constraint != freewayAssyConstraint && !freewayAssyConstraint.IsSuppressed() && freewayAssyConstraint.GetValidity() && ((constraint.FreewayTrackGeometry1.IsEntitySame(freewayAssyConstraint.FreewayTrackGeometry1) && constraint.FreewayTrackGeometry2.IsEntitySame(freewayAssyConstraint.FreewayTrackGeometry2)) || (constraint.FreewayTrackGeometry1.IsEntitySame(freewayAssyConstraint.FreewayTrackGeometry2) && constraint.FreewayTrackGeometry2.IsEntitySame(freewayAssyConstraint.FreewayTrackGeometry1))))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the Body nearest the end of the path. Returns null for a null path or a path
		/// that holds no Body.
		/// </summary>
		public static Body GetLeafBody(PathedObject path)
		{
			if (path == null)
			{
				return null;
			}
			for (int i = path.Length - 1; i >= 0; i--)
			{
				Body body = path[i] as Body;
				if (body != null)
				{
					return body;
				}
			}
			return null;
		}

		/// <summary>
		/// Asks each component in order and returns the first non-null body for the tag. Returns
		/// null for an empty list or when no component knows the tag.
		/// </summary>
		public static Body GetBodyFromTag(List<FreewayComponent> components, TagIdType tag)
		{
			Body result = null;
			using (List<FreewayComponent>.Enumerator enumerator = components.GetEnumerator())
			{
				if (enumerator.MoveNext())
				{
					while ((result = enumerator.Current.GetBodyFromTag(tag)) == null && enumerator.MoveNext())
					{
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Splits the constraints stably into two groups. Constraints with a null path or paths of
		/// different lengths come first, and pairs of equal-length paths come after. For example,
		/// C1 (lengths 2, 2), C2 (2, 3) and C3 (one null path) give [C2, C3, C1].
		/// </summary>
		public static List<FreewayAssyConstraint> GetOrderedConstraints(FreewayComponent fcomp)
		{
			List<FreewayAssyConstraint> ordered = new List<FreewayAssyConstraint>();
			List<FreewayAssyConstraint> sameDepth = new List<FreewayAssyConstraint>();
			foreach (FreewayAssyConstraint freewayAssyConstraint in fcomp.AssyConstraints)
			{
				if (freewayAssyConstraint.FreewayTrackGeometry1.OccurrencePath != null && freewayAssyConstraint.FreewayTrackGeometry2.OccurrencePath != null && freewayAssyConstraint.FreewayTrackGeometry1.OccurrencePath.Length == freewayAssyConstraint.FreewayTrackGeometry2.OccurrencePath.Length)
				{
					sameDepth.Add(freewayAssyConstraint);
				}
				else
				{
					ordered.Add(freewayAssyConstraint);
				}
			}
			foreach (FreewayAssyConstraint item in sameDepth)
			{
				ordered.Add(item);
			}
			return ordered;
		}

		/// <summary>
		/// Searches from the root component instance of the active 3D model sheet for the
		/// constraint's owning component. Returns the leaf instance of the first occurrence path
		/// found, or null when the component does not occur under that root.
		/// </summary>
		public static ComponentInstance GetParentInstance(FreewayAssyConstraint constraint)
		{
			ComponentInstance childInstance = ((constraint.ParentComponent.Document as FreewayDocument).ActiveModelSheet as ModelSheet3D).Model.ComponentInstance;
			FreewayOccurrencePath path = new FreewayOccurrencePath();
			List<FreewayOccurrencePath> list = new List<FreewayOccurrencePath>();
			ComponentUtil.RecursivelyFindComponent(constraint.ParentComponent, childInstance, path, list);
			if (list.Count > 0)
			{
				return list[0].LeafComponentInstance;
			}
			return null;
		}

		/// <summary>
		/// Each of the four tests below checks only the runtime type of the wrapped GeomEntity:
		/// Plane, Cylinder, Line3d or CircArc3d.
		/// </summary>
		public static bool IsGeomPlanar(Geometry3d geom)
		{
			return geom.GeomEntity is Plane;
		}

		public static bool IsGeomCylindrical(Geometry3d geom)
		{
			return geom.GeomEntity is Cylinder;
		}

		public static bool IsGeomLinear(Geometry3d geom)
		{
			return geom.GeomEntity is Line3d;
		}

		public static bool IsGeomCircular(Geometry3d geom)
		{
			return geom.GeomEntity is CircArc3d;
		}
	}
}

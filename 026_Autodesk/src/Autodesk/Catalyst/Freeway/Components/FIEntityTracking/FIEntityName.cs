using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;
using System;
using System.Diagnostics;
using System.Linq;

namespace Autodesk.Catalyst.Freeway.Components.FIEntityTracking
{
    /// <summary>
    /// @brief Generic Entity Name class.
    ///
    /// Derived classes are used to implement namings for various levels
    /// of hierarchy distinguished by ENameType.
    ///
    /// Derived classes need to define their own data structures to faciliate
    /// the topological and/or geometric matching algorithm at the specific hierarchy.
    ///
    /// While lower level hierarchy class may contains data structure that atually relies
    /// on higher level hierarchy naming, the higher is expected to be self-sufficient,
    /// not requireing the service of lower level hierarchy.
    ///
    /// @see ENameType
    /// </summary>
    public abstract class FIEntityName
    {
        /// <summary>
        /// Returns the name type class of the object. This should never fail.
        /// </summary>
        public virtual ENameType NameType()
        {
            // Base names report eEntityName; every concrete name overrides this so that callers
            // can branch on the hierarchy level without type tests.
            return ENameType.eEntityName;
        }
        public abstract void Save(IStorageContext context);
        public abstract void Load(IStorageContext context);
        public abstract bool IsEqualTo(FIEntityName fn);
        /// <summary>
        /// Defaults to false, so a name offers no topological matching unless a derived class opts
        /// in.
        /// </summary>
        public virtual bool HasTopoMatchInfo()
        {
            return false;
        }
        public abstract FIGeomMatcher GetGeomMatcher(FIMatchFilter filter, EMatchScheme matchScheme);
        public abstract FITopoMatcher GetTopoMatcher(FIMatchFilter filter);
    }

    /// <summary>
    /// Name class for faces
    /// </summary>
    public class FIFaceName : FIEntityName
    {
        public FIFaceName(int primary, int secondary)
        {
            mPrimary = primary;
            mSecondary = secondary;
        }

        /// <summary>
        /// Returns the name tag of morph body it currently owns as native structure
        /// </summary>
        public unsafe NameTagData* NameTag(NameTagData* nameTag)
        {
            // Only the primary and secondary ints are written into the caller's buffer; the same
            // pointer is returned so the call can be nested in an expression.
            NameTagHelper.SetNameTag(nameTag, mPrimary, mSecondary);
            return nameTag;
        }

        /// <summary>
        /// Returns the Tag of the geoemtry currently associated with
        /// </summary>
        public TagIdType TagId()
        {
            // Builds a fresh value from the two ints on every call, so the tag reflects whatever
            // Load last read.
            return new TagIdType(mPrimary, mSecondary);
        }

        /// Tag of the underlying morph body. In fact we don't need to use
        /// tag as nmae tag, as the body can traverse through all the shell,
        /// faces to determine the existance of the first found definining
        /// surface and/or curves.
        protected int mPrimary;
        /// <summary>
        /// Together with mPrimary this forms the whole identity of a plain face name; Less and
        /// IsEqualTo look at nothing else.
        /// </summary>
        protected int mSecondary;

        /// <summary>
        /// Returns type name of hierarchy.
        /// </summary>
        public override ENameType NameType()
        {
            return ENameType.eFaceName;
        }
        public override void Save(IStorageContext context)
        {
            // Keys and order must match Load exactly; derived names call this first and then
            // append their own fields.
            context.CurrentStream.SaveInt32("FaceNameP", mPrimary);
            context.CurrentStream.SaveInt32("FaceNameS", mSecondary);
        }
        public override void Load(IStorageContext context)
        {
            // Reads must follow the order written by Save, since derived Load methods continue
            // reading from the same stream.
            context.CurrentStream.LoadInt32("FaceNameP", out mPrimary);
            context.CurrentStream.LoadInt32("FaceNameS", out mSecondary);
        }

        /// <summary>
        /// Returns whether one name is less than the other.
        /// </summary>
        public static int Less(FIFaceName fn1, FIFaceName fn2)
        {
            // Less returns 1 when fn1 sorts strictly before fn2 and 0 otherwise, so it is not a
            // three-way comparer. Primary is compared first and secondary only breaks ties; for
            // example (3,9) before (4,0), and (4,1) before (4,2).
            if (fn1.mPrimary > fn2.mPrimary)
            {
                return 0;
            }
            if (fn1.mPrimary < fn2.mPrimary)
            {
                return 1;
            }
            if (fn1.mSecondary > fn2.mSecondary)
            {
                return 0;
            }
            // Equal pairs give 0 both ways, which IsEqualTo uses as its test for equality.
            return fn1.mSecondary < fn2.mSecondary ? 1 : 0;
        }

        /// <summary>
        /// Checks whether two names are the same.
        /// </summary>
        public override bool IsEqualTo(FIEntityName fn)
        {
            // A name of another class is never equal, even with the same tags. Because this is an
            // "as" cast, derived face names still pass it and are compared on tags alone.
            FIFaceName name = fn as FIFaceName;
            if (name == null)
            {
                return false;
            }
            // Equality means neither name sorts before the other, so only primary and secondary
            // take part here.
            return ((Less(this, name) == 0) && (Less(name, this) == 0));
        }
        public override bool HasTopoMatchInfo()
        {
            return false;
        }
        public override FIGeomMatcher GetGeomMatcher(FIMatchFilter filter, EMatchScheme matchScheme)
        {
            // The match scheme is ignored; faces always get a surface matcher.
            return new FISurfaceMatcher(this, filter);
        }
        public override FITopoMatcher GetTopoMatcher(FIMatchFilter filter)
        {
            return new FIFaceMatcher(this, filter);
        }
    }

    /// <summary>
    /// Name class for face adjacent to easge/vertice
    /// </summary>
    public partial class FIAdjFaceName : FIFaceName
    {
        public FIAdjFaceName(int primary, int secondary)
            : base(primary, secondary)
        {
        }

        /// <summary>
        /// Returns the type name of the hierarchy.
        /// </summary>
        public override ENameType NameType()
        {
            return ENameType.eAdjFaceName;
        }

        /// <summary>
        /// Returns whether the first name is less than the second.
        /// </summary>
        public new static int Less(FIAdjFaceName fn1, FIAdjFaceName fn2)
        {
            // Adjacent face names order by the face tags alone, so two with equal tags count as
            // equal here.
            return FIFaceName.Less(fn1, fn2);
        }

        /// <summary>
        /// Checks whether two names are the same.
        /// </summary>
        public override bool IsEqualTo(FIEntityName fn)
        {
            // Requires both sides to be FIAdjFaceName; a plain FIFaceName with the same tags is
            // not equal.
            FIAdjFaceName name = fn as FIAdjFaceName;
            if (name == null)
            {
                return false;
            }
            return ((Less(this, name) == 0) && (Less(name, this) == 0));
        }
    }

    /// <summary>
    /// Name class for face that will need all adjacent faces to better identify itself.
    /// This is mostly used to identify spring generated by fillet or blends.
    /// </summary>
    public class FIBoundedFaceName : FIFaceName
    {
        public FIBoundedFaceName(int primary, int secondary)
            : base(primary, secondary)
        {
        }

        /// <summary>
        /// Returns a COPY of the underlying list. As such, altering the array will
        /// have no efffect.
        /// </summary>
        public List<FIAdjFaceName> GetFaceNames()
        {
            return new List<FIAdjFaceName>(mFaceNames);
        }
        public void SetFaceNames(List<FIAdjFaceName> value)
        {
            mFaceNames = value;
            // The list passed in is kept and sorted in place, so the caller's list is reordered
            // and shares storage with this name. Sorting gives Less a fixed index-by-index order
            // to compare.
            mFaceNames.Sort((a, b) => FIAdjFaceName.Less(a, b) - FIAdjFaceName.Less(b, a));
        }

        /// <summary>
        /// Stays null until SetFaceNames or Load runs; Save and Less read Count on it directly.
        /// </summary>
        private List<FIAdjFaceName> mFaceNames;

        /// <summary>
        /// Returns the name type of the hierarchy.
        /// </summary>
        public override ENameType NameType()
        {
            return ENameType.eBoundedFaceName;
        }
        public override void Save(IStorageContext context)
        {
            // The base tags are written ahead of the count, and Load reads them back in the same
            // order.
            base.Save(context);
            context.CurrentStream.SaveInt32("FaceCount", mFaceNames.Count);
            foreach (FIFaceName fn in mFaceNames)
            {
                // Each entry writes under the same FaceNameP and FaceNameS keys, so entries are
                // told apart only by their position in the stream.
                fn.Save(context);
            }
        }

        public override void Load(IStorageContext context)
        {
            base.Load(context);

            // An existing list is kept and appended to, so calling Load twice on one instance
            // doubles the entries.
            if (mFaceNames == null)
            {
                mFaceNames = new List<FIAdjFaceName>();
            }

            int count;
            context.CurrentStream.LoadInt32("FaceCount", out count);
            for (int i = 0; i < count; i++)
            {
                // The placeholder tags (0,0) are overwritten at once by Load.
                FIAdjFaceName fn = new FIAdjFaceName(0, 0);
                fn.Load(context);
                // Entries are added in stored order and not re-sorted; this relies on Save having
                // written an already sorted list.
                mFaceNames.Add(fn);
            }
        }

        /// <summary>
        /// Returns whether the first name is less than the second name.
        /// </summary>
        public static int Less(FIBoundedFaceName fn1, FIBoundedFaceName fn2)
        {
            //// Must compare secondaryeven if parent is not same
            if (FIFaceName.Less(fn1, fn2) != 0)
            {
                // Comparison order is face tags first, then the number of adjacent faces, then
                // each adjacent face by index. For example, equal tags with 2 against 3 adjacent
                // faces sorts the first name before the second.
                return 1;
            }
            if (FIFaceName.Less(fn2, fn1) != 0)
            {
                return 0;
            }

            // A shorter list sorts first, which also keeps the index loop below within range of
            // both lists.
            if (fn1.mFaceNames.Count > fn2.mFaceNames.Count)
            {
                return 0;
            }
            if (fn1.mFaceNames.Count < fn2.mFaceNames.Count)
            {
                return 1;
            }
            for (int i = 0; i < fn1.mFaceNames.Count; ++i)
            {
                FIAdjFaceName fan2 = fn2.mFaceNames[i];
                // The lists are compared pairwise in their sorted order, so two names holding the
                // same faces in different insertion orders still compare equal.
                if (FIAdjFaceName.Less(fn1.mFaceNames[i], fan2) != 0)
                {
                    return 1;
                }
                FIAdjFaceName fan1 = fn1.mFaceNames[i];
                if (FIAdjFaceName.Less(fn2.mFaceNames[i], fan1) != 0)
                {
                    return 0;
                }
            }
            // Reached only when tags, count and every entry are all equal.
            return 0;
        }

        /// <summary>
        /// Checks whether two names are the same.
        /// </summary>
        public override bool IsEqualTo(FIEntityName fn)
        {
            FIBoundedFaceName name = fn as FIBoundedFaceName;
            if (name == null)
            {
                return false;
            }
            // Compares the tags and the full sorted list of adjacent faces.
            return ((Less(this, name) == 0) && (Less(name, this) == 0));
        }

        /// <summary>
        /// Returns whether this naming involves topological matching, most likely
        /// using FIEntityTracking::FITopologicalMatcher
        /// </summary>
        public override bool HasTopoMatchInfo()
        {
            // Opts into topological matching, unlike the plain face name.
            return true;
        }
    }

    /// <summary>
    /// We no longer use this blend face name. It was used to uniquely identified hard-to-name
    /// surface generated by Blend Features. (Specifcally, the cross derivative surface.)
    /// However, FIBlendFaceName did not work in all cases, and is now replaced by FIBoundFaceName,
    /// which is more self-consistent and complete. It allows all operations with blend features.
    /// </summary>
    /// obsolete, because we will no longer want to use dliberate marked naming method
    [Obsolete("We no longer use this matching method")]
    public class FIBlendFaceName : FIFaceName
    {
        public FIBlendFaceName(int primary, int secondary)
            : base(primary, secondary)
        {
        }

        /// <summary>
        /// Returns a COPY of the underlying list. As such, altering the array will have no efffect.
        /// </summary>
        public List<FIAdjFaceName> GetFaceNames()
        {
            return new List<FIAdjFaceName>(mFaceNames);
        }
        public void SetFaceNames(List<FIAdjFaceName> value)
        {
            mFaceNames = value;
            mFaceNames.Sort((a, b) => FIAdjFaceName.Less(a, b) - FIAdjFaceName.Less(b, a));
        }

        private List<FIAdjFaceName> mFaceNames;

        /// <summary>
        /// Returns the name type of the hierarchy.
        /// </summary>
        public override ENameType NameType()
        {
            return ENameType.eBlendFaceName;
        }
        public override void Save(IStorageContext context)
        {
            // Saving this type fires a debug assertion but still writes the data, so release
            // builds keep producing readable streams.
            Debug.Assert(false, "blend face tracking is obsolete, mail me if you see this alex.sample");

            base.Save(context);

            // The layout is the same as FIBoundedFaceName; only NameType tells the two apart.
            context.CurrentStream.SaveInt32("FaceCount", mFaceNames.Count);
            foreach (FIFaceName fn in mFaceNames)
            {
                fn.Save(context);
            }
        }

        public override void Load(IStorageContext context)
        {
            base.Load(context);

            // Appends to any existing list in the same way as the bounded face name.
            if (mFaceNames == null)
            {
                mFaceNames = new List<FIAdjFaceName>();
            }

            int count;
            context.CurrentStream.LoadInt32("FaceCount", out count);
            for (int i = 0; i < count; i++)
            {
                FIAdjFaceName fn = new FIAdjFaceName(0, 0);
                fn.Load(context);
                mFaceNames.Add(fn);
            }
        }


        /// <summary>
        /// Returns whether the first name is less than the second name.
        /// </summary>
        public static int Less(FIBlendFaceName fn1, FIBlendFaceName fn2)
        {
            //// Must compare secondaryeven if parent is not same
            if (FIFaceName.Less(fn1, fn2) != 0)
            {
                // The ordering is identical to FIBoundedFaceName.Less.
                return 1;
            }
            if (FIFaceName.Less(fn2, fn1) != 0)
            {
                return 0;
            }
            if (fn1.mFaceNames.Count > fn2.mFaceNames.Count)
            {
                return 0;
            }
            if (fn1.mFaceNames.Count < fn2.mFaceNames.Count)
            {
                return 1;
            }
            for (int i = 0; i < fn1.mFaceNames.Count; ++i)
            {
                FIAdjFaceName fan2 = fn2.mFaceNames[i];

                if (FIAdjFaceName.Less(fn1.mFaceNames[i], fan2) != 0)
                {
                    return 1;
                }
                FIAdjFaceName fan1 = fn1.mFaceNames[i];
                if (FIAdjFaceName.Less(fn2.mFaceNames[i], fan1) != 0)
                {
                    return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Checks whether two names are the same.
        /// </summary>
        public override bool IsEqualTo(FIEntityName fn)
        {
            FIBlendFaceName name = fn as FIBlendFaceName;
            if (name == null)
            {
                return false;
            }
            return ((Less(this, name) == 0) && (Less(name, this) == 0));
        }

        /// <summary>
        /// Returns whether this naming involves topological matching, most likely
        /// using FIEntityTracking::FITopologicalMatcher
        /// </summary>
        public override bool HasTopoMatchInfo()
        {
            return true;
        }
    }

    /// <summary>
    /// Name class for vertex.
    /// </summary>
    public partial class FIVertexName : FIEntityName
    {
        public FIVertexName(int primary, int secondary)
        {
            mPrimary = primary;
            mSecondary = secondary;
        }

        /// <summary>
        /// Returns the name tag of morph body it currently owns as native structure
        /// </summary>
        unsafe public NameTagData* NameTag(NameTagData* nameTag)
        {
            // Writes the vertex's own tags; the adjacent faces are not part of the native tag.
            NameTagHelper.SetNameTag(nameTag, mPrimary, mSecondary);
            return nameTag;
        }

        /// <summary>
        /// Returns the Tag of the geoemtry currently associated with
        /// </summary>
        public TagIdType TagId()
        {
            return new TagIdType(mPrimary, mSecondary);
        }

        /// Tag of the underlying morph body. In fact we don't need to use
        /// tag as nmae tag, as the body can traverse through all the shell,
        /// faces to determine the existance of the first found definining
        /// surface and/or curves.
        private int mPrimary;
        private int mSecondary;
        /// <summary>
        /// Null until SetFaceNames or Load runs; Save, Less and GetGeomMatcher need it set.
        /// </summary>
        private List<FIAdjFaceName> mFaceNames;

        /// <summary>
        /// Returns a COPY of the underlying list. As such, altering the array will have no efffect.
        /// </summary>
        public List<FIAdjFaceName> GetFaceNames()
        {
            return new List<FIAdjFaceName>(mFaceNames);
        }
        public void SetFaceNames(List<FIAdjFaceName> value)
        {
            mFaceNames = value;
            // Sorts the caller's list in place and keeps a reference to it.
            mFaceNames.Sort((a, b) => FIAdjFaceName.Less(a, b) - FIAdjFaceName.Less(b, a));
        }

        /// <summary>
        /// Returns the type name of the class.
        /// </summary>
        public override ENameType NameType()
        {
            return ENameType.eVertexName;
        }
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveInt32("VertexNameP", mPrimary);
            context.CurrentStream.SaveInt32("VertexNameS", mSecondary);

            // Uses the same FaceCount key as the face names, but inside the vertex record, right
            // after the vertex tags.
            context.CurrentStream.SaveInt32("FaceCount", mFaceNames.Count);
            foreach (FIFaceName fn in mFaceNames)
            {
                fn.Save(context);
            }
        }

        public override void Load(IStorageContext context)
        {
            context.CurrentStream.LoadInt32("VertexNameP", out mPrimary);
            context.CurrentStream.LoadInt32("VertexNameS", out mSecondary);

            // The list is reused when already present, so Load appends rather than replaces.
            if (mFaceNames == null)
            {
                mFaceNames = new List<FIAdjFaceName>();
            }

            int count;
            context.CurrentStream.LoadInt32("FaceCount", out count);
            for (int i = 0; i < count; i++)
            {
                // The placeholder (0,0) is replaced by the loaded values.
                FIAdjFaceName fn = new FIAdjFaceName(0, 0);
                fn.Load(context);
                mFaceNames.Add(fn);
            }
        }

        /// <summary>
        /// Returns whether the first name is less than the second name.
        /// </summary>
        public static int Less(FIVertexName vn1, FIVertexName vn2)
        {
            // Must compare secondaryeven if parent is not same
            int t, u, s;
            // The order is primary, then secondary, then face count, then each face. The variable
            // t is reused for vn2.mSecondary below, so t and u must not be read across steps.
            if ((t = vn1.mPrimary) > (s = vn2.mPrimary))
            {
                return 0;
            }
            if (t < s)
            {
                return 1;
            }
            if ((u = vn1.mSecondary) > (t = vn2.mSecondary))
            {
                return 0;
            }
            if (u < t)
            {
                return 1;
            }
            if (vn1.mFaceNames.Count > vn2.mFaceNames.Count)
            {
                return 0;
            }
            if (vn1.mFaceNames.Count < vn2.mFaceNames.Count)
            {
                return 1;
            }
            for (int i = 0; i < vn1.mFaceNames.Count; ++i)
            {
                FIAdjFaceName fn2 = vn2.mFaceNames[i];
                // Uses the base face comparison, which matches FIAdjFaceName.Less since that only
                // forwards to it.
                if (FIFaceName.Less(vn1.mFaceNames[i], fn2) != 0)
                {
                    return 1;
                }
                FIAdjFaceName fn1 = vn1.mFaceNames[i];
                if (FIFaceName.Less(vn2.mFaceNames[i], fn1) != 0)
                {
                    return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Checks whether two names are the same
        /// </summary>
        public override bool IsEqualTo(FIEntityName fn)
        {
            FIVertexName name = fn as FIVertexName;
            if (name == null)
            {
                return false;
            }
            return ((Less(this, name) == 0) && (Less(name, this) == 0));
        }
        public override FIGeomMatcher GetGeomMatcher(FIMatchFilter filter, EMatchScheme matchScheme)
        {
            // Construction matching rebuilds the point from its adjacent faces and needs at least
            // two of them. With fewer it returns null rather than falling back to a point matcher,
            // so callers must handle null.
            if (matchScheme == EMatchScheme.eConstructionMatch)
            {
                {
                    // The matcher is given a copy, so later SetFaceNames calls do not change it.
                    List<FIAdjFaceName> list = new List<FIAdjFaceName>(mFaceNames);
                    if (list.Count > 1)
                    {
                        return new FIConstructionPointMatcher(this, list, filter);
                    }
                    return null;
                }
            }
            // Every other scheme matches the point directly.
            return new FIPointMatcher(this, filter);
        }
        public override FITopoMatcher GetTopoMatcher(FIMatchFilter filter)
        {
            return new FIVertexMatcher(this, filter);
        }
        public override bool HasTopoMatchInfo()
        {
            return true;
        }
    }

    /// <summary>
    /// Name class for edges.
    /// </summary>
    public class FIEdgeName : FIEntityName
    {
        public FIEdgeName(int primary, int secondary)
        {
            mPrimary = primary;
            mSecondary = secondary;
        }

        /// <summary>
        /// Returns the name tag of morph body it currently owns as native structure
        /// </summary>
        unsafe public NameTagData* NameTag(NameTagData* nameTag)
        {
            NameTagHelper.SetNameTag(nameTag, mPrimary, mSecondary);
            return nameTag;
        }

        /// <summary>
        /// Returns the Tag of the geoemtry currently associated with
        /// </summary>
        public TagIdType TagId()
        {
            return new TagIdType(mPrimary, mSecondary);
        }

        /// Tag of the underlying morph body. In fact we don't need to use
        /// tag as nmae tag, as the body can traverse through all the shell,
        /// faces to determine the existance of the first found definining
        /// surface and/or curves.
        private int mPrimary;
        private int mSecondary;
        private List<FIAdjFaceName> mFaceNames;
        /// <summary>
        /// Null until SetVertexNames or Load runs.
        /// </summary>
        private List<FIVertexName> mVertexNames;

        /// <summary>
        /// Returns a COPY of the underlying list. As such, altering the array will have no efffect.
        /// </summary>
        public List<FIAdjFaceName> GetFaceNames()
        {
            return new List<FIAdjFaceName>(mFaceNames);
        }

        /// <summary>
        /// Returns a COPY of the underlying list. As such, altering the array will have no efffect.
        /// </summary>
        public List<FIVertexName> GetVertexNames()
        {
            return new List<FIVertexName>(mVertexNames);
        }
        public void SetFaceNames(List<FIAdjFaceName> value)
        {
            mFaceNames = value;
            mFaceNames.Sort((a, b) => FIAdjFaceName.Less(a, b) - FIAdjFaceName.Less(b, a));
        }
        public void SetVertexNames(List<FIVertexName> value)
        {
            mVertexNames = value;
            // Vertices are sorted with the full vertex order, adjacent faces included, so that
            // Less can compare them by index.
            mVertexNames.Sort((a, b) => FIVertexName.Less(a, b) - FIVertexName.Less(b, a));
        }

        /// <summary>
        /// Returns the type name of the class.
        /// </summary>
        public override ENameType NameType()
        {
            return ENameType.eEdgeName;
        }
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveInt32("EdgeNameP", mPrimary);
            context.CurrentStream.SaveInt32("EdgeNameS", mSecondary);

            // The face list is written before the vertex list, and Load reads them in the same
            // order. Each vertex then writes its own nested face list.
            context.CurrentStream.SaveInt32("FaceCount", mFaceNames.Count);
            foreach (FIFaceName fn in mFaceNames)
            {
                fn.Save(context);
            }

            context.CurrentStream.SaveInt32("VertexCount", mVertexNames.Count);
            foreach (FIVertexName vn in mVertexNames)
            {
                vn.Save(context);
            }
        }

        public override void Load(IStorageContext context)
        {
            context.CurrentStream.LoadInt32("EdgeNameP", out mPrimary);
            context.CurrentStream.LoadInt32("EdgeNameS", out mSecondary);

            if (mFaceNames == null)
            {
                mFaceNames = new List<FIAdjFaceName>();
            }
            // Both lists are reused when present, so loading twice appends to each.
            if (mVertexNames == null)
            {
                mVertexNames = new List<FIVertexName>();
            }

            int count;
            context.CurrentStream.LoadInt32("FaceCount", out count);
            for (int i = 0; i < count; i++)
            {
                FIAdjFaceName fn = new FIAdjFaceName(0, 0);
                fn.Load(context);
                mFaceNames.Add(fn);
            }

            // The count variable is reused; the face loop has already finished with it.
            context.CurrentStream.LoadInt32("VertexCount", out count);
            for (int i = 0; i < count; i++)
            {
                // FIVertexName.Load reads its own tags and nested face list, consuming the whole
                // vertex record.
                FIVertexName vn = new FIVertexName(0, 0);
                vn.Load(context);
                mVertexNames.Add(vn);
            }
        }

        /// <summary>
        /// Returns whether the first name is less than the second name.
        /// </summary>
        public static int Less(FIEdgeName en1, FIEdgeName en2)
        {
            // Must compare secondaryeven if parent is not same
            int i, u, s, t, v;
            // Edges order by tags, then vertex count, then each vertex, and only then by adjacent
            // faces. This order differs from the save order, so vertices take precedence over
            // faces when comparing.
            if ((t = en1.mPrimary) > (v = en2.mPrimary))
            {
                return 0;
            }
            if (t < v)
            {
                return 1;
            }
            if ((u = en1.mSecondary) > (s = en2.mSecondary))
            {
                return 0;
            }
            if (u < s)
            {
                return 1;
            }
            if (en1.mVertexNames.Count > en2.mVertexNames.Count)
            {
                return 0;
            }
            if (en1.mVertexNames.Count < en2.mVertexNames.Count)
            {
                return 1;
            }
            for (i = 0; i < en1.mVertexNames.Count; ++i)
            {
                if (FIVertexName.Less(en1.mVertexNames[i], en2.mVertexNames[i]) != 0)
                {
                    return 1;
                }
                if (FIVertexName.Less(en2.mVertexNames[i], en1.mVertexNames[i]) != 0)
                {
                    return 0;
                }
            }

            // Reached only when all vertices are equal.
            if (en1.mFaceNames.Count > en2.mFaceNames.Count)
            {
                return 0;
            }
            if (en1.mFaceNames.Count < en2.mFaceNames.Count)
            {
                return 1;
            }
            for (i = 0; i < en1.mFaceNames.Count; ++i)
            {
                FIAdjFaceName fan2 = en2.mFaceNames[i];
                if (FIFaceName.Less(en1.mFaceNames[i], fan2) != 0)
                {
                    return 1;
                }
                FIAdjFaceName fan1 = en1.mFaceNames[i];
                if (FIFaceName.Less(en2.mFaceNames[i], fan1) != 0)
                {
                    return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Checks whether two names are the same
        /// </summary>
        public override bool IsEqualTo(FIEntityName fn)
        {
            FIEdgeName name = fn as FIEdgeName;
            if (name == null)
            {
                return false;
            }
            return ((Less(this, name) == 0) && (Less(name, this) == 0));
        }

        /// <summary>
        /// Given the match filter, returns the appropriate geometric match searcher for this type.
        /// The caller should dispose the returned class object once it is done with it.
        /// </summary>
        public override FIGeomMatcher GetGeomMatcher(FIMatchFilter filter, EMatchScheme matchScheme)
        {
            // Construction matching builds the curve from exactly two adjacent faces. Any other
            // count returns null and does not fall back to a curve matcher.
            if (matchScheme == EMatchScheme.eConstructionMatch)
            {

                List<FIAdjFaceName> list = new List<FIAdjFaceName>(mFaceNames);
                if (list.Count == 2)
                {
                    return new FIConstructionCurveMatcher(this, list[0], list[1], filter);
                }
                else
                    return null;
            }

            // Default scheme: match the curve geometry itself.
            return new FICurveMatcher(this, filter);
        }

        /// <summary>
        /// Given the match filter, returns the appropriate topo match searcher for this type.
        /// The caller should dispose the returned class object once it is done with it.
        /// </summary>
        public override FITopoMatcher GetTopoMatcher(FIMatchFilter filter)
        {
            return new FIEdgeMatcher(this, filter);
        }

        /// <summary>
        /// Returns whether this naming involves topological matching on the edge level, most likely
        /// using FIEntityTracking::FITopologicalMatcher.
        /// </summary>
        public override bool HasTopoMatchInfo()
        {
            return true;
        }
    }
}

/*
 * Gives native geometry entities stable tag ids, each a primary and secondary integer pair, and
 * carries those ids between managed and native code. FINameTagDatabase keeps the last id handed
 * out for each of four kinds: bodies, faces, edges and vertices. FINameTagManager.Initialize
 * builds four native entity lists. TagBodyModifyRequest then walks those lists and gives each
 * untagged entity the next id of its kind. FIBrepCacheScratchDocument owns a document cookie, a
 * tag database and a history stream, and FIBrepCacheScratchDocumentManager makes them the current
 * thread's active pair for one using scope. FITagUtil turns tags into entities and entities into
 * tags through the active document.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace Autodesk.Catalyst.Freeway.Components.FITag
{
    /// <summary>
    /// Wraps a raw native pointer. The class never allocates or frees it, and GetBody returns
    /// exactly the pointer given to the constructor.
    /// </summary>
    public class FIBody
    {
        public unsafe FIBody(void* pB)
        {
            m_pBody = pB;
        }
        public unsafe void* GetBody()
        {
            return m_pBody;
        }

        // Private member variables
        private unsafe void* m_pBody;
    }

    /// <summary>
    /// Same pass-through wrapper as FIBody: the pointer is stored unchanged and never freed here.
    /// </summary>
    public class FINameTagData
    {
        public unsafe FINameTagData(void* pD)
        {
            m_pNameTagData = pD;
        }
        public unsafe void* NameTagData()
        {
            return m_pNameTagData;
        }
        private unsafe void* m_pNameTagData;
    }

    /// <summary>
    /// A value-style tag id whose equality is decided by the two integers, not by reference. It
    /// implements IDisposable but holds nothing to release, so disposing changes nothing
    /// observable.
    /// </summary>
    public class TagIdType : IDisposable, IEquatable<TagIdType>
    {
        /// <summary>
        /// Copies both values out at construction, so later changes to *data do not affect this
        /// instance. data must be non-null because it is dereferenced.
        /// </summary>
        public unsafe TagIdType(NameTagData* data)
        {
            mPrimary = data->Primary();
            mSecondary = data->Secondary();
        }
        public TagIdType(Int32 p, Int32 s)
        {
            mPrimary = p;
            mSecondary = s;
        }
        /// <summary>
        /// The default id is [0.0].
        /// </summary>
        public TagIdType()
        {
            mPrimary = 0;
            mSecondary = 0;
        }
        /// <summary>
        /// The reference check makes two nulls equal. After it, a single null gives false.
        /// Otherwise the fields decide, so two separate instances of [101.0] compare equal.
        /// </summary>
        public unsafe static bool operator ==(TagIdType i, TagIdType p)
        {
            if (Object.ReferenceEquals(i, p))
            {
                return true;
            }
            if (((object)i != null) && ((object)p != null))
            {
                return (i.mPrimary == p.mPrimary) && (i.mSecondary == p.mSecondary);
            }
            return false;
        }
        public unsafe static bool operator !=(TagIdType i, TagIdType p)
        {
            return !(i == p);
        }
        public Int32 Primary()
        {
            return mPrimary;
        }
        public Int32 Secondary()
        {
            return mSecondary;
        }
        /// <summary>
        /// For example, primary 101 and secondary 2 format as "[101.2]".
        /// </summary>
        public override string ToString()
        {
            return String.Format("[{0}.{1}]", mPrimary, mSecondary);
        }

        // From IEquatable<TagIdType>
        public virtual bool Equals(TagIdType other)
        {
            // Routes through operator ==, so Equals(null) on an instance returns false.
            return (this == other);
        }

        /// <summary>
        /// Equal pairs always have equal sums, which keeps hashing consistent with ==. Different
        /// pairs can collide, for example [100.2] and [101.1] both hash to 102.
        /// </summary>
        public override int GetHashCode()
        {
            return mSecondary + mPrimary;
        }

        #region IDisposable Members

        /// <summary>
        /// Empty because the class owns no native memory; Dispose only suppresses finalization.
        /// </summary>
        protected virtual void Dispose(bool i)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        private Int32 mPrimary;
        private Int32 mSecondary;
    }

    /// <summary>
    /// Applies the same field-by-field rule and the same sum hash as TagIdType, so a dictionary
    /// built with this comparer groups keys the same way. Both arguments must be non-null because
    /// their accessors are called without checks.
    /// </summary>
    public class TagIdTypeComparer : IEqualityComparer<TagIdType>
    {
        // From IEqualityComparer<TagIdType>
        public virtual bool Equals(TagIdType x, TagIdType y)
        {
            return (x.Primary() == y.Primary()) && (x.Secondary() == y.Secondary());
        }
        public virtual int GetHashCode(TagIdType obj)
        {
            return (obj.Primary() + obj.Secondary());
        }
    }

    /// <summary>
    /// Holds, for each entity kind, the last primary tag handed out and its secondary. TagEntities
    /// reads a kind's pair, adds one to the primary, and writes the pair back. Secondaries start at
    /// 0, the int field default.
    /// </summary>
    public class FINameTagDatabase : IDisposable
    {
        public FINameTagDatabase()
        {
            // Initializing the start values of the primary tags so they are 
            //  unique across Entity Types
            m_pBodyPrimaryTag = 0;
            // With these starts, the first face tagged gets 101, the first edge 301 and the first
            // vertex 601, because the value is incremented before use.
            m_pFacePrimaryTag = 100;
            m_pEdgePrimaryTag = 300;
            m_pVertexPrimaryTag = 600;
        }
        public int BodyPrimaryTag()
        {
            return m_pBodyPrimaryTag;
        }
        public int FacePrimaryTag()
        {
            return m_pFacePrimaryTag;
        }
        public int EdgePrimaryTag()
        {
            return m_pEdgePrimaryTag;
        }
        public int VertexPrimaryTag()
        {
            return m_pVertexPrimaryTag;
        }
        public int BodySecondaryTag()
        {
            return m_pBodySecondaryTag;
        }
        public int FaceSecondaryTag()
        {
            return m_pFaceSecondaryTag;
        }
        public int EdgeSecondaryTag()
        {
            return m_pEdgeSecondaryTag;
        }
        public int VertexSecondaryTag()
        {
            return m_pVertexSecondaryTag;
        }
        /// <summary>
        /// Setters replace the stored counter as given, and the next TagEntities call continues
        /// from whatever value is stored here.
        /// </summary>
        public void SetBodyPrimaryTag(int i)
        {
            m_pBodyPrimaryTag = i;
        }
        public void SetFacePrimaryTag(int i)
        {
            m_pFacePrimaryTag = i;
        }
        public void SetEdgePrimaryTag(int i)
        {
            m_pEdgePrimaryTag = i;
        }
        public void SetVertexPrimaryTag(int i)
        {
            m_pVertexPrimaryTag = i;
        }
        public void SetBodySecondaryTag(int i)
        {
            m_pBodySecondaryTag = i;
        }
        public void SetFaceSecondaryTag(int i)
        {
            m_pFaceSecondaryTag = i;
        }
        public void SetEdgeSecondaryTag(int i)
        {
            m_pEdgeSecondaryTag = i;
        }
        public void SetVertexSecondaryTag(int i)
        {
            m_pVertexSecondaryTag = i;
        }
        /// <summary>
        /// Fills the caller's struct with the current pair and returns the same pointer, so the
        /// call can be chained. i must point to writable storage.
        /// </summary>
        public unsafe NameTagData* GetBodyNameTagData(NameTagData* i)
        {
            i->Set(m_pBodyPrimaryTag, m_pBodySecondaryTag);
            return i;
        }
        public unsafe NameTagData* GetFaceNameTagData(NameTagData* i)
        {
            i->Set(m_pFacePrimaryTag, m_pFaceSecondaryTag);
            return i;
        }
        public unsafe NameTagData* GetEdgeNameTagData(NameTagData* i)
        {
            i->Set(m_pEdgePrimaryTag, m_pEdgeSecondaryTag);
            return i;
        }
        public unsafe NameTagData* GetVertexNameTagData(NameTagData* i)
        {
            i->Set(m_pVertexPrimaryTag, m_pVertexSecondaryTag);
            return i;
        }
        /// <summary>
        /// Overwrites both counters of the kind from *pIn. This is how TagEntities stores the
        /// advanced primary.
        /// </summary>
        public unsafe void SetBodyTag(NameTagData* pIn)
        {
            m_pBodyPrimaryTag = pIn->Primary();
            m_pBodySecondaryTag = pIn->Secondary();
        }
        public unsafe void SetFaceTag(NameTagData* pIn)
        {
            m_pFacePrimaryTag = pIn->Primary();
            m_pFaceSecondaryTag = pIn->Secondary();
        }
        public unsafe void SetEdgeTag(NameTagData* pIn)
        {
            m_pEdgePrimaryTag = pIn->Primary();
            m_pEdgeSecondaryTag = pIn->Secondary();
        }
        public unsafe void SetVertexTag(NameTagData* pIn)
        {
            m_pVertexPrimaryTag = pIn->Primary();
            m_pVertexSecondaryTag = pIn->Secondary();
        }

        #region IDisposable Members

        /// <summary>
        /// Nothing to release; the database holds only integers.
        /// </summary>
        protected virtual void Dispose(bool i)
        {
        }

        // Public implementation of Dispose pattern callable by consumers. 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        // Private member variables
        private int m_pBodyPrimaryTag;
        private int m_pFacePrimaryTag;
        private int m_pEdgePrimaryTag;
        private int m_pVertexPrimaryTag;
        private int m_pBodySecondaryTag;
        private int m_pFaceSecondaryTag;
        private int m_pEdgeSecondaryTag;
        private int m_pVertexSecondaryTag;
    }

    /// <summary>
    /// Collects the entities a modification touched into four native lists, one per kind, and tags
    /// the untagged ones. Call Initialize before TagBodyModifyRequest, because tagging reads both
    /// the lists and the database that Initialize stores.
    /// </summary>
    public class FINameTagManager : IDisposable
    {
        public FINameTagManager()
        {
        }

        /// <summary>
        /// Static, and touches no instance state, so it can run before any manager exists.
        /// </summary>
        unsafe public static void BodyModifyRequestPreExecute()
        {
            FIAS.NameMgrCleanseUninitializedEntities();
        }

        /// <summary>
        /// Each of the four lists gets a 24-byte buffer, matching the declared size of ENTITY_LIST,
        /// and is constructed in place. If construction throws, that step's buffer is freed and the
        /// exception is rethrown. A null allocation leaves the field null. Lists of an earlier
        /// Initialize are destroyed first.
        /// </summary>
        public unsafe void Initialize(FINameTagDatabase tagDatabase, void* pBeforeDS, void* pAfterDS)
        {
            DestroyEntityLists();
            ENTITY_LIST* pBodies = ((ENTITY_LIST*)(FIBrepCache.ALLOCATE(24uL)));
            try
            {
                this.m_pBodies = (pBodies != null) ? FIAS.ConstructEntityList(pBodies, false) : null;
            }
            catch
            {
                FIBrepCache.DEALLOCATE(pBodies);
                throw;
            }
            ENTITY_LIST* pFaces = ((ENTITY_LIST*)(FIBrepCache.ALLOCATE(24uL)));
            try
            {
                this.m_pFaces = (pFaces != null) ? FIAS.ConstructEntityList(pFaces, false) : null;
            }
            catch
            {
                FIBrepCache.DEALLOCATE(pFaces);
                throw;
            }
            ENTITY_LIST* pEdges = ((ENTITY_LIST*)(FIBrepCache.ALLOCATE(24uL)));
            try
            {
                this.m_pEdges = (pEdges != null) ? FIAS.ConstructEntityList(pEdges, false) : null;
            }
            catch
            {
                FIBrepCache.DEALLOCATE(pEdges);
                throw;
            }
            ENTITY_LIST* pVertices = ((ENTITY_LIST*)(FIBrepCache.ALLOCATE(24uL)));
            try
            {
                this.m_pVertices = (pVertices != null) ? FIAS.ConstructEntityList(pVertices, false) : null;
            }
            catch
            {
                FIBrepCache.DEALLOCATE(pVertices);
                throw;
            }
            // The database is stored only after all four lists are built. If a construction
            // throws, m_TagDatabase keeps its earlier value, and any lists already assigned remain
            // until Dispose or the next Initialize.
            m_TagDatabase = tagDatabase;
            // When both pointers are the same, no marking call is made and the lists are left as
            // constructed.
            if (pBeforeDS != pAfterDS)
            {
                FIAS.NameMgrMarkNamingDataOutOfDate(pBeforeDS, pAfterDS, this.m_pBodies, this.m_pFaces, this.m_pEdges, this.m_pVertices);
            }
        }

        /// <summary>
        /// Runs after Initialize: each body, face, edge and vertex the modification changed that carries no
        /// name yet gets the next primary tag of its kind from the database (the kind's secondary with it),
        /// and the name manager keeps it, so the tag finds the entity again. Named entities keep their name.
        /// </summary>
        public unsafe void TagBodyModifyRequest()
        {
            // The numbers 0 to 3 select the database counters in TagEntities and are also passed
            // to NameMgrSetEntityTag as the entity kind.
            TagEntities(this.m_pBodies, 0);
            TagEntities(this.m_pFaces, 1);
            TagEntities(this.m_pEdges, 2);
            TagEntities(this.m_pVertices, 3);
        }

        unsafe private void TagEntities(ENTITY_LIST* pList, int kind)
        {
            int count = FIAS.EntityListCount(pList);
            for (int i = 0; i < count; i++)
            {
                void* pEntity = FIAS.EntityListItem(pList, i);
                // A fresh NameTagData each iteration, so one entity's tag cannot leak into the
                // next.
                NameTagData data = new NameTagData();
                // Null entries and entities that already report a tag are skipped, so their names
                // are kept and no counter is consumed for them.
                if (pEntity == null || FIAS.NameMgrGetEntityTag(pEntity, &data))
                {
                    continue;
                }
                // Any kind other than 0, 1 or 2 is treated as a vertex.
                switch (kind)
                {
                    case 0: m_TagDatabase.GetBodyNameTagData(&data); break;
                    case 1: m_TagDatabase.GetFaceNameTagData(&data); break;
                    case 2: m_TagDatabase.GetEdgeNameTagData(&data); break;
                    default: m_TagDatabase.GetVertexNameTagData(&data); break;
                }
                // Only the primary advances. If the face counter holds 100, this entity receives
                // 101, the database stores 101, and the next face receives 102.
                data.Set(data.Primary() + 1, data.Secondary());
                // The advanced pair is written back before the entity is tagged, so the next loop
                // iteration reads the new value.
                switch (kind)
                {
                    case 0: m_TagDatabase.SetBodyTag(&data); break;
                    case 1: m_TagDatabase.SetFaceTag(&data); break;
                    case 2: m_TagDatabase.SetEdgeTag(&data); break;
                    default: m_TagDatabase.SetVertexTag(&data); break;
                }
                FIAS.NameMgrSetEntityTag(pEntity, kind, &data);
            }
        }

        /// <summary>
        /// The database and the lists stay null until Initialize runs. The lists belong to this
        /// instance and are freed only by DestroyEntityLists.
        /// </summary>
        private FINameTagDatabase m_TagDatabase;
        unsafe private ENTITY_LIST* m_pBodies;
        unsafe private ENTITY_LIST* m_pFaces;
        unsafe private ENTITY_LIST* m_pEdges;
        unsafe private ENTITY_LIST* m_pVertices;

        /// <summary>
        /// Destroys each list Initialize constructed and frees its buffer, leaving the field null, so a
        /// second call frees nothing twice.
        /// </summary>
        unsafe private void DestroyEntityLists()
        {
            DestroyEntityList(ref this.m_pBodies);
            DestroyEntityList(ref this.m_pFaces);
            DestroyEntityList(ref this.m_pEdges);
            DestroyEntityList(ref this.m_pVertices);
        }

        /// <summary>
        /// The pointer is passed by ref so the caller's field itself is set to null. Destruct runs
        /// before DEALLOCATE because the buffer still holds the constructed list.
        /// </summary>
        unsafe private static void DestroyEntityList(ref ENTITY_LIST* pList)
        {
            if (pList != null)
            {
                FIAS.DestructEntityList(pList);
                FIBrepCache.DEALLOCATE(pList);
                pList = null;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// The lists are freed only on the disposing path. The class has no finalizer, so lists of
        /// an undisposed manager are released only by a later Initialize.
        /// </summary>
        protected virtual void Dispose(bool i)
        {
            if (i)
            {
                // Called by the disposer
                DestroyEntityLists();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }

    /// <summary>
    /// Owns one document cookie and one scratch history stream, and creates its own tag database.
    /// That database starts at the constructor's counters, 0, 100, 300 and 600, independent of any
    /// other document.
    /// </summary>
    public class FIBrepCacheScratchDocument : IDisposable
    {
        unsafe public FIBrepCacheScratchDocument()
        {
            // The cookie is read from the thread running the constructor.
            m_iDocumentCookie = FIBrepCache.GetCookieThreadLocal();
            m_TagDatabase = new FINameTagDatabase();
            m_pHistoryStream = FIBrepCache.CreateFreewayModelingScratchHistoryStream();
        }
        /// <summary>
        /// Each resource is destroyed at most once: the field is reset to null or -1 after release,
        /// so a second Dispose finds nothing left to destroy.
        /// </summary>
        unsafe private void DestroyScratchModeldHistoryStreamAndActivationCookie()
        {
            var ph = m_pHistoryStream;
            if (ph != null)
            {
                FIBrepCache.DestroyFreewayModelingScratchHistoryStream(ph);
                m_pHistoryStream = null;
            }
            var i = m_iDocumentCookie;
            if (i != -1)
            {
                FIBrepCache.DestroyCookie(i);
                m_iDocumentCookie = -1;
            }
        }

        unsafe public HISTORY_STREAM* GetHistoryStream()
        {
            return m_pHistoryStream;
        }
        public int GetDocumentCookie()
        {
            return m_iDocumentCookie;
        }
        public FINameTagDatabase GetTagDataBase()
        {
            return m_TagDatabase;
        }

        #region IDisposable Members

        protected virtual void Dispose(bool i)
        {
            if (i)
            {
                // Called by the disposer
                DestroyScratchModeldHistoryStreamAndActivationCookie();
            }
        }

        // Public implementation of Dispose pattern callable by consumers. 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion


        // Private member variables
        private int m_iDocumentCookie;
        private FINameTagDatabase m_TagDatabase;
        private unsafe HISTORY_STREAM* m_pHistoryStream;
    }

    /// <summary>
    /// Scopes a scratch document to the current thread. The constructor installs the document's
    /// history stream and cookie, and Dispose puts back what was there. With a null document
    /// nothing is swapped and m_bSwapped stays false, so Dispose restores nothing.
    /// </summary>
    public class FIBrepCacheScratchDocumentManager : IDisposable
    {
        unsafe public FIBrepCacheScratchDocumentManager(FIBrepCacheScratchDocument i)
        {
            if (i == null)
            {
                m_pOldHS = null;
                m_iOldCookie = -1;
            }
            else
            {
                // The old stream and cookie are read before each set so that Dispose can restore
                // them; reversing that order would save the document's own values.
                m_pOldHS = FIBrepCache.GetHistoryStreamThreadLocal();
                m_bSwapped = true;
                FIBrepCache.SetHistoryStreamThreadLocal(i.GetHistoryStream());
                m_iOldCookie = FIBrepCache.GetActivateCookie();
                FIBrepCache.SetActivateCookie(i.GetDocumentCookie());
            }
        }

        #region IDisposable Members

        protected virtual unsafe void Dispose(bool i)
        {
            if (i)
            {
                // The old stream is restored whenever it was swapped, even if it was null. An old
                // cookie of -1 is not restored, so the scratch cookie remains active after Dispose.
                if (m_bSwapped)
                {
                    FIBrepCache.SetHistoryStreamThreadLocal(m_pOldHS);
                }
                if (m_iOldCookie != -1)
                {
                    FIBrepCache.SetActivateCookie(m_iOldCookie);
                }
            }
        }

        // Public implementation of Dispose pattern callable by consumers. 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion


        // Private member variables
        private unsafe HISTORY_STREAM* m_pOldHS;
        /// <summary>
        /// -1 means no cookie to restore.
        /// </summary>
        private int m_iOldCookie;
        private bool m_bSwapped;
    }

    /// <summary>
    /// Static pass-throughs to the native tag and cookie functions.
    /// </summary>
    public class FITagUtil
    {
        public static void ActivateTaggingManagerDocument(Int32 docCookie)
        {
            // Unlike FIBrepCacheScratchDocumentManager, nothing restores the previous cookie
            // afterwards.
            FIBrepCache.SetActivateCookie(docCookie);
        }

        public static Int32 GetActivateTaggingManagerDocument()
        {
            return FIBrepCache.GetActivateCookie();
        }

        public static void CloseTaggingManagerDocument(Int32 docCookie)
        {
            // A FIBrepCacheScratchDocument also destroys its own cookie when it is disposed.
            FIBrepCache.DestroyCookie(docCookie);
        }

        public static void SuspendNameTagging()
        {
            FIAS.NameMgrSuspend();
        }

        // Tag to entity: the active document's name manager finds the entity carrying the tag,
        // or null.
        public unsafe static void* FIGetBodyFromTag(TagIdType tag)
        {
            // The pair is copied into a stack struct, so tag must be non-null.
            NameTagData data = new NameTagData(tag.Primary(), tag.Secondary());
            return FIAS.NameMgrFindBody(&data);
        }

        public unsafe static void* FIGetFaceFromTag(TagIdType tag)
        {
            NameTagData data = new NameTagData(tag.Primary(), tag.Secondary());
            return FIAS.NameMgrFindFace(&data);
        }

        public unsafe static void* FIGetEdgeFromTag(TagIdType tag)
        {
            NameTagData data = new NameTagData(tag.Primary(), tag.Secondary());
            return FIAS.NameMgrFindEdge(&data);
        }

        public unsafe static void* FIGetVertexFromTag(TagIdType tag)
        {
            NameTagData data = new NameTagData(tag.Primary(), tag.Secondary());
            return FIAS.NameMgrFindVertex(&data);
        }

        // Entity to tag: null when the entity carries no name tag.
        public unsafe static TagIdType FIGetEntityTag(void* pEntity)
        {
            NameTagData data = new NameTagData();
            // The TagIdType constructor copies both values, so the returned id outlives the stack
            // struct.
            return FIAS.NameMgrGetEntityTag(pEntity, &data) ? new TagIdType(&data) : null;
        }

        public unsafe static void* FIGetFeatureTag(void* pEntity)
        {
            // Returns the native pointer unchanged, or whatever the native call returns.
            return FIAS.FindFeatureTag(pEntity);
        }

        // User tags are name/value pairs; a name given more than once keeps all its values.
        public unsafe static void FIGetUserTags(void* pEntity, Dictionary<string, List<string>> userTags)
        {
            // userTags must be non-null. Existing keys are appended to and never cleared, so
            // calling this for two entities merges their tags into one dictionary.
            int count = FIAS.NameMgrGetUserTagCount(pEntity);
            for (int i = 0; i < count; i++)
            {
                string name = FIAS.NameMgrGetUserTagName(pEntity, i);
                List<string> values;
                if (!userTags.TryGetValue(name, out values))
                {
                    values = new List<string>();
                    userTags.Add(name, values);
                }
                values.Add(FIAS.NameMgrGetUserTagValue(pEntity, i));
            }
        }

        public unsafe static void FIAddUserTag(void* pEntity, string name, string value)
        {
            // The name and value are passed through to the native call as they are.
            FIAS.NameMgrAddUserTag(pEntity, name, value);
        }
    }
}

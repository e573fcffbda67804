namespace Connectivity.Proxies.Content.ContentServiceProxy {

    public delegate void GetLibraryIdCompletedEventHandler(object sender, GetLibraryIdCompletedEventArgs e);

    public partial class GetLibraryIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetLibraryIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Guid Result { get { this.RaiseExceptionIfNecessary(); return ((System.Guid)(this.results[0])); } }
    }

    public delegate void GetLibraryInfoCompletedEventHandler(object sender, GetLibraryInfoCompletedEventArgs e);

    public partial class GetLibraryInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetLibraryInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LibraryInfo Result { get { this.RaiseExceptionIfNecessary(); return ((LibraryInfo)(this.results[0])); } }
    }

    public delegate void UpdateLibraryInfoCompletedEventHandler(object sender, UpdateLibraryInfoCompletedEventArgs e);

    public partial class UpdateLibraryInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateLibraryInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LibraryInfo Result { get { this.RaiseExceptionIfNecessary(); return ((LibraryInfo)(this.results[0])); } }
    }

    public delegate void UpdateLibraryEffecPartitionIdCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AddFamilyCompletedEventHandler(object sender, AddFamilyCompletedEventArgs e);

    public partial class AddFamilyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddFamilyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Family Result { get { this.RaiseExceptionIfNecessary(); return ((Family)(this.results[0])); } }
    }

    public delegate void AddFamilyFromLibraryCompletedEventHandler(object sender, AddFamilyFromLibraryCompletedEventArgs e);

    public partial class AddFamilyFromLibraryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddFamilyFromLibraryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Family Result { get { this.RaiseExceptionIfNecessary(); return ((Family)(this.results[0])); } }
    }

    public delegate void AddDerivedFamilyCompletedEventHandler(object sender, AddDerivedFamilyCompletedEventArgs e);

    public partial class AddDerivedFamilyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddDerivedFamilyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Family Result { get { this.RaiseExceptionIfNecessary(); return ((Family)(this.results[0])); } }
    }

    public delegate void UpdateFamilyCompletedEventHandler(object sender, UpdateFamilyCompletedEventArgs e);

    public partial class UpdateFamilyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateFamilyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Family Result { get { this.RaiseExceptionIfNecessary(); return ((Family)(this.results[0])); } }
    }

    public delegate void AddFamilyAspectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteFamilyAspectCompletedEventHandler(object sender, DeleteFamilyAspectCompletedEventArgs e);

    public partial class DeleteFamilyAspectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteFamilyAspectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Family Result { get { this.RaiseExceptionIfNecessary(); return ((Family)(this.results[0])); } }
    }

    public delegate void UpdateDerivedFamilyLinkCompletedEventHandler(object sender, UpdateDerivedFamilyLinkCompletedEventArgs e);

    public partial class UpdateDerivedFamilyLinkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateDerivedFamilyLinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DerivedFamilyLink Result { get { this.RaiseExceptionIfNecessary(); return ((DerivedFamilyLink)(this.results[0])); } }
    }

    public delegate void UpdateDerivedFamilyLink_BumpRevisionCompletedEventHandler(object sender, UpdateDerivedFamilyLink_BumpRevisionCompletedEventArgs e);

    public partial class UpdateDerivedFamilyLink_BumpRevisionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateDerivedFamilyLink_BumpRevisionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DerivedFamilyLink Result { get { this.RaiseExceptionIfNecessary(); return ((DerivedFamilyLink)(this.results[0])); } }
    }

    public delegate void DeleteDerivedFamilyLinkCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteDerivedFamilyLink_BumpRevisionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetFamilyByMonikerCompletedEventHandler(object sender, GetFamilyByMonikerCompletedEventArgs e);

    public partial class GetFamilyByMonikerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFamilyByMonikerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Family Result { get { this.RaiseExceptionIfNecessary(); return ((Family)(this.results[0])); } }
    }

    public delegate void GetFamilyRowCatParamValsCompletedEventHandler(object sender, GetFamilyRowCatParamValsCompletedEventArgs e);

    public partial class GetFamilyRowCatParamValsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFamilyRowCatParamValsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CatParamVal[] Result { get { this.RaiseExceptionIfNecessary(); return ((CatParamVal[])(this.results[0])); } }
    }

    public delegate void GetFamiliesByMonikersCompletedEventHandler(object sender, GetFamiliesByMonikersCompletedEventArgs e);

    public partial class GetFamiliesByMonikersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFamiliesByMonikersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Family[] Result { get { this.RaiseExceptionIfNecessary(); return ((Family[])(this.results[0])); } }
    }

    public delegate void GetFamilyAspectCompletedEventHandler(object sender, GetFamilyAspectCompletedEventArgs e);

    public partial class GetFamilyAspectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFamilyAspectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public FamilyAspect Result { get { this.RaiseExceptionIfNecessary(); return ((FamilyAspect)(this.results[0])); } }
        public byte[] data { get { this.RaiseExceptionIfNecessary(); return ((byte[])(this.results[1])); } }
    }

    public delegate void GetFamilyAspectsByMonikersCompletedEventHandler(object sender, GetFamilyAspectsByMonikersCompletedEventArgs e);

    public partial class GetFamilyAspectsByMonikersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFamilyAspectsByMonikersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public FamilyAspect[] Result { get { this.RaiseExceptionIfNecessary(); return ((FamilyAspect[])(this.results[0])); } }
        public byte[][] aspectBlobArray { get { this.RaiseExceptionIfNecessary(); return ((byte[][])(this.results[1])); } }
    }

    public delegate void GetFamilyAspectNamesByMonikerCompletedEventHandler(object sender, GetFamilyAspectNamesByMonikerCompletedEventArgs e);

    public partial class GetFamilyAspectNamesByMonikerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFamilyAspectNamesByMonikerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public delegate void GetFamilyAspectIndexNamesByMonikerCompletedEventHandler(object sender, GetFamilyAspectIndexNamesByMonikerCompletedEventArgs e);

    public partial class GetFamilyAspectIndexNamesByMonikerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFamilyAspectIndexNamesByMonikerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public delegate void GetFamilyAspectsCompletedEventHandler(object sender, GetFamilyAspectsCompletedEventArgs e);

    public partial class GetFamilyAspectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFamilyAspectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public FamilyAspect[] Result { get { this.RaiseExceptionIfNecessary(); return ((FamilyAspect[])(this.results[0])); } }
        public byte[][] aspectBlobArray { get { this.RaiseExceptionIfNecessary(); return ((byte[][])(this.results[1])); } }
    }

    public delegate void GetAllFamilyAspectsCompletedEventHandler(object sender, GetAllFamilyAspectsCompletedEventArgs e);

    public partial class GetAllFamilyAspectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllFamilyAspectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public FamilyAspect[] Result { get { this.RaiseExceptionIfNecessary(); return ((FamilyAspect[])(this.results[0])); } }
        public byte[][] aspectBlobs { get { this.RaiseExceptionIfNecessary(); return ((byte[][])(this.results[1])); } }
    }

    public delegate void DeleteFamilyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SearchCompletedEventHandler(object sender, SearchCompletedEventArgs e);

    public partial class SearchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SearchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void GetCategoryDomainsCompletedEventHandler(object sender, GetCategoryDomainsCompletedEventArgs e);

    public partial class GetCategoryDomainsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCategoryDomainsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Domain[] Result { get { this.RaiseExceptionIfNecessary(); return ((Domain[])(this.results[0])); } }
    }

    public delegate void FindCategoryIconsCompletedEventHandler(object sender, FindCategoryIconsCompletedEventArgs e);

    public partial class FindCategoryIconsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindCategoryIconsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CategoryIcon[] Result { get { this.RaiseExceptionIfNecessary(); return ((CategoryIcon[])(this.results[0])); } }
    }

    public delegate void AddCategoryDomainCompletedEventHandler(object sender, AddCategoryDomainCompletedEventArgs e);

    public partial class AddCategoryDomainCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddCategoryDomainCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public long Result { get { this.RaiseExceptionIfNecessary(); return ((long)(this.results[0])); } }
    }

    public delegate void AddCategoryCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AddCategoriesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetCategoriesVersionCompletedEventHandler(object sender, GetCategoriesVersionCompletedEventArgs e);

    public partial class GetCategoriesVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCategoriesVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Guid Result { get { this.RaiseExceptionIfNecessary(); return ((System.Guid)(this.results[0])); } }
    }

    public delegate void GetCategoryCompletedEventHandler(object sender, GetCategoryCompletedEventArgs e);

    public partial class GetCategoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Category Result { get { this.RaiseExceptionIfNecessary(); return ((Category)(this.results[0])); } }
    }

    public delegate void GetCategoriesCompletedEventHandler(object sender, GetCategoriesCompletedEventArgs e);

    public partial class GetCategoriesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCategoriesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Category[] Result { get { this.RaiseExceptionIfNecessary(); return ((Category[])(this.results[0])); } }
    }

    public delegate void DeleteCategoryCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateCategoryCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AddCategoryParameterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteCategoryParameterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetTableOfContentsVersionCompletedEventHandler(object sender, GetTableOfContentsVersionCompletedEventArgs e);

    public partial class GetTableOfContentsVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTableOfContentsVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Guid Result { get { this.RaiseExceptionIfNecessary(); return ((System.Guid)(this.results[0])); } }
    }

    public delegate void GetTableOfContentsCompletedEventHandler(object sender, GetTableOfContentsCompletedEventArgs e);

    public partial class GetTableOfContentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTableOfContentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void GetTableOfContents2CompletedEventHandler(object sender, GetTableOfContents2CompletedEventArgs e);

    public partial class GetTableOfContents2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTableOfContents2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public TableOfContents Result { get { this.RaiseExceptionIfNecessary(); return ((TableOfContents)(this.results[0])); } }
    }

    public delegate void GetMergedTableOfContentsCompletedEventHandler(object sender, GetMergedTableOfContentsCompletedEventArgs e);

    public partial class GetMergedTableOfContentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMergedTableOfContentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public TableOfContents Result { get { this.RaiseExceptionIfNecessary(); return ((TableOfContents)(this.results[0])); } }
    }

    public delegate void NeedsUpdateCompletedEventHandler(object sender, NeedsUpdateCompletedEventArgs e);

    public partial class NeedsUpdateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal NeedsUpdateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }

    public delegate void GetDerivedFamilyLinksByFamilyMonikersCompletedEventHandler(object sender, GetDerivedFamilyLinksByFamilyMonikersCompletedEventArgs e);

    public partial class GetDerivedFamilyLinksByFamilyMonikersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDerivedFamilyLinksByFamilyMonikersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DerivedFamilyLink[] Result { get { this.RaiseExceptionIfNecessary(); return ((DerivedFamilyLink[])(this.results[0])); } }
    }

    public delegate void GetAllDirtyFamiliesCompletedEventHandler(object sender, GetAllDirtyFamiliesCompletedEventArgs e);

    public partial class GetAllDirtyFamiliesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllDirtyFamiliesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Family[] Result { get { this.RaiseExceptionIfNecessary(); return ((Family[])(this.results[0])); } }
    }

    public delegate void CompleteUpdateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetCategoryRootsCompletedEventHandler(object sender, GetCategoryRootsCompletedEventArgs e);

    public partial class GetCategoryRootsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCategoryRootsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Guid[] Result { get { this.RaiseExceptionIfNecessary(); return ((System.Guid[])(this.results[0])); } }
    }

    public delegate void GetCategoryTreeByFamilyCompletedEventHandler(object sender, GetCategoryTreeByFamilyCompletedEventArgs e);

    public partial class GetCategoryTreeByFamilyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCategoryTreeByFamilyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void GetCategoriesByParentCompletedEventHandler(object sender, GetCategoriesByParentCompletedEventArgs e);

    public partial class GetCategoriesByParentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCategoriesByParentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Guid[] Result { get { this.RaiseExceptionIfNecessary(); return ((System.Guid[])(this.results[0])); } }
    }

    public delegate void GetCategoryPropertyValuesCompletedEventHandler(object sender, GetCategoryPropertyValuesCompletedEventArgs e);

    public partial class GetCategoryPropertyValuesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCategoryPropertyValuesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public delegate void GetCategoriesByFamilyCompletedEventHandler(object sender, GetCategoriesByFamilyCompletedEventArgs e);

    public partial class GetCategoriesByFamilyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCategoriesByFamilyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Guid[] Result { get { this.RaiseExceptionIfNecessary(); return ((System.Guid[])(this.results[0])); } }
    }

    public delegate void GetFamilyPropertyValuesCompletedEventHandler(object sender, GetFamilyPropertyValuesCompletedEventArgs e);

    public partial class GetFamilyPropertyValuesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFamilyPropertyValuesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public delegate void GetParentCategoryCompletedEventHandler(object sender, GetParentCategoryCompletedEventArgs e);

    public partial class GetParentCategoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetParentCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Guid Result { get { this.RaiseExceptionIfNecessary(); return ((System.Guid)(this.results[0])); } }
    }

    public delegate void GetAllFamilyGuidsCompletedEventHandler(object sender, GetAllFamilyGuidsCompletedEventArgs e);

    public partial class GetAllFamilyGuidsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllFamilyGuidsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Guid[] Result { get { this.RaiseExceptionIfNecessary(); return ((System.Guid[])(this.results[0])); } }
    }

    public delegate void GetCategoryParametersByCategoryCompletedEventHandler(object sender, GetCategoryParametersByCategoryCompletedEventArgs e);

    public partial class GetCategoryParametersByCategoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCategoryParametersByCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Guid[] Result { get { this.RaiseExceptionIfNecessary(); return ((System.Guid[])(this.results[0])); } }
    }

    public delegate void GetCategoryParametersByCategoryParameterCompletedEventHandler(object sender, GetCategoryParametersByCategoryParameterCompletedEventArgs e);

    public partial class GetCategoryParametersByCategoryParameterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCategoryParametersByCategoryParameterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Guid[] Result { get { this.RaiseExceptionIfNecessary(); return ((System.Guid[])(this.results[0])); } }
    }

    public delegate void GetCategoryParameterPropertyValuesCompletedEventHandler(object sender, GetCategoryParameterPropertyValuesCompletedEventArgs e);

    public partial class GetCategoryParameterPropertyValuesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCategoryParameterPropertyValuesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public delegate void GetFamiliesByCategoryCompletedEventHandler(object sender, GetFamiliesByCategoryCompletedEventArgs e);

    public partial class GetFamiliesByCategoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFamiliesByCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Guid[] Result { get { this.RaiseExceptionIfNecessary(); return ((System.Guid[])(this.results[0])); } }
    }
}

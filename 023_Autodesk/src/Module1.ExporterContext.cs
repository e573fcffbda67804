using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Model.Objects;

internal unsafe partial class Module1
{
	/// <summary>
	/// Fills the exporter context's slots for one export: the application, the document and the
	/// options; of the two options only one is set, and the other slot holds null. Every slot is
	/// freed again by ReleaseExporterContext.
	/// </summary>
	internal static CHoopsExporterContext* InitializeExporterContext(CHoopsExporterContext* _this, Application application, ModelDocument document, TranslatorExportOptions exportOptions, TranslatorSaveOptions saveOptions)
	{
		SetApplicationHandleTarget(AllocateApplicationHandle(&_this->m_application), application);
		WriteModelDocumentHandle(AllocateModelDocumentHandle(&_this->m_document), document);
		SetExportOptionsHandleTarget(AllocateExportOptionsHandle(&_this->m_exportOptions), exportOptions);
		SetSaveOptionsHandleTarget(AllocateSaveOptionsHandle(&_this->m_saveOptions), saveOptions);
		return _this;
	}

	internal static void ReleaseExporterContext(CHoopsExporterContext* _this)
	{
		FreeSaveOptionsHandle(&_this->m_saveOptions);
		FreeExportOptionsHandle(&_this->m_exportOptions);
		FreeModelDocumentHandle(&_this->m_document);
		FreeApplicationHandle(&_this->m_application);
	}

	/// <summary>
	/// The document being exported.
	/// </summary>
	internal static ModelDocument GetContextDocument(CHoopsExporterContext* _this)
	{
		return ReadModelDocumentHandle(&_this->m_document);
	}
}

/*
 * Declares the COM-visible contract for a bill-of-materials view. Most of its methods take a tab
 * or scheme index plus an integer path array, some take a pointer-sized window value, and several
 * return strings and flags through out parameters. Alongside it sit a small record that pairs an
 * index with a Windows Forms SortOrder, and a delegate type that maps a numeric resource id to a
 * string.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GBClassLib
{
	/// <summary>
	/// ComVisible(true) exposes this interface to COM callers, so reordering, inserting or changing
	/// members changes its layout and breaks clients built against the old one. Because it extends
	/// IDisposable, every implementer must also provide Dispose.
	/// </summary>
	[ComVisible(true)]
	public interface IGlobalBOMMessage : IDisposable
	{
		/// <summary>
		/// time is a 64-bit long, so a native caller must pass a 64-bit value here, not a 32-bit
		/// int.
		/// </summary>
		bool AddBOMOverride(int nTab, int[] path, string param, string val, long time, int[] srcMaterialPath);
		bool SetRollupDisplayFilter(int nPane, int nDisplay);
		bool RefreshViewData(int schemeIdIndex);
		bool CanRenumber( int schemeIdIndex, int[][] selOrderPath );
		bool RenumberItem(int nTab, int[] path, int[] rowIndices, String startValue, String increment, int iLocked);
		void SetCalculateMassProperties(bool bCalc);
		void UpdateMassProperties ();
		/// <summary>
		/// The IntPtr parameter is pointer-sized, so it is 32 or 64 bits to match the process, and
		/// it is passed across the boundary unchanged.
		/// </summary>
		void ExportBOMData(int nTab, string[] structuredFields, string[] partsonlyFields, IntPtr bom_editor_window);
		void InsertBOMDataIntoNB(int nTab, string[] structuredFields, string[] partsonlyFields, IntPtr bom_editor_window);
		bool EnableBOMView(int schemeIdIndex, int nEnable);
		bool InitUnitPopup(int schemeIdIndex, int[] path);
		bool InitParamPopup( int schemeIdIndex, int[] path );
		bool InitMaterialDropDown( int schemeIdIndex, int[] path );
		bool IsBOMViewEnabled(int schemeIdIndex);
		bool AddCustomIPropColumn( string colname, int propID, int nType, int nTab, int iVisible );
		void AddCustomIPropColumnsToBOM(int nTab);
		bool ClearCustomIPropColumnsCache();
		/// <summary>
		/// Its uint parameter and string result match LoadStringFromResourceMethod below, so this
		/// method can be bound to that delegate type.
		/// </summary>
		string LoadResourceString(uint resID);
		bool SetItemState(int nTab, int[] path, uint expand, uint state);
		void BOMInitializationFinished();
		bool CanBOMViewBeDisabled(IntPtr bom_editor_window);
		int CheckReadOnlyProp(int nTab, int[] path, string param);
		int CheckInvalidMaterial(int nTab, int[] path, string val, int[] materialPath);
		int CheckCustomIPropertyReadOnly(int nTab, int[] path);
		bool AddCustomIProperty(int nTab, int[] path, string param);
		void UpdateViewProperties(int nTab, IntPtr bom_editor_window);
		bool SetDetailId(int nTab, int[] path, string val);
		bool LockDetailId(int nTab, int[] path, int iLock);
		bool PrepareSort(string[] field_names, int schemeIdIndex, IntPtr bom_editor_window);
		int CompareValues(string value1, string value2, string param);
        int CompareNumericCustomIProperty(string value1, string value2);
		bool ReorderItem(int nTab, int[] path, uint[] order);
		/// <summary>
		/// Every implementation must assign newAllRows, startvalue and increment before it returns,
		/// even when the int status reports failure, because C# requires out parameters to be set.
		/// </summary>
		int PrepareRenumber(int nTab, int allRows, int[] path, IntPtr bom_editor_window, out bool newAllRows, out string startvalue, out int increment);
		int CanEnableShowModelData(int nTab, int[] path);
		bool ShowModelData(int nTab, int[] path);
		bool ClearModelData();
		bool UpdateRow(int nSchemeIdIndex, int[] path, int schemeNeedUpdate, int nTab);
		bool IsFactoryBOM();
		bool IsNonMasterLOD();
		bool SetRowMerge(IntPtr bom_editor_window);
		/// <summary>
		/// The member name comes back through an out parameter alongside the bool result, so the
		/// implementation must set memberName on both the true and the false path.
		/// </summary>
		bool GetNextFactoryMember(int pos, out string memberName);
		bool GetActiveFactoryMember(out string memberName);
		bool IsFactoryMemberColumnName(string internalFieldName);
		bool IsValidFactoryMemberColumnName(string internalFieldName);
		void RestoreStdQtyColumns(int schemeIdIndex, int itemQtyVisiblePos, int totalQtyVisiblePos);
		void AddAssmFactoryMemberColumns(int schemeIdIndex, int itemQtyVisiblePos, int totalQtyVisiblePos);
		void SetStdColumnVisibility(int nTab, string fieldName, int visibleIndex);
		int ChangeColumnVisibility(int nTab, string fieldName, int visibleIndex, int customIProp);
		bool PopulateColumnValue(int nTab, int[] path, string fieldName, int customIProp);
		void ExpandItem(int nTab, int[] path, bool useModelData);
		int Formula(int nTab, int[] path, string fieldName, int customIProp, out string formula);
		int BuildFormula(int nTab, int[] path, string fieldName, out string formula, IntPtr bom_editor_window);
		int DoBOMErrorPrompt(int errorId);
		void SuspendBOMRequestRefresh(bool suspend);
		void Terminate();
		void BuildSelection(int nTab, int[] path, int[] parentPath);
		void EndBuildSelection();
		void ClearSelection();
		bool CanOpenComponent(int nTab, int[] path);
		void OpenComponent(int nTab, int[] path);
		void ImportLayouts(IntPtr bom_editor_window);
		void ExportLayouts(IntPtr bom_editor_window);
	}

	/// <summary>
	/// Internal, so it is hidden from COM and other assemblies. default(SortState) gives m_index 0
	/// and m_order SortOrder.None, because None is the zero value of that enum.
	/// </summary>
	internal struct SortState
	{
		public int m_index;
		public SortOrder m_order;
	}

	/// <summary>
	/// Any method with a uint parameter and a string result can be wrapped in this delegate, for
	/// example LoadResourceString above.
	/// </summary>
	internal delegate String LoadStringFromResourceMethod(uint resIndex);
}

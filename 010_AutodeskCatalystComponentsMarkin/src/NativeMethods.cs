using System.Runtime.InteropServices;
using MarkingMenus;

// The native functions of this mixed assembly's lost native half (the marking-menu engine) that
// CompiledLayer calls. They do not run here.
internal static unsafe class NativeMethods
{
	internal const string NativeModule = "Autodesk.Catalyst.Components.MarkingMenuLink.dll";

	[DllImport(NativeModule)] internal static extern char* WideString_CStr(std.WideString* self);
	[DllImport(NativeModule)] internal static extern void RefCounted_Release(RefCounted* self);
	[DllImport(NativeModule)] internal static extern void NativeGcHandle_Release(NativeGcHandle* self);

	[DllImport(NativeModule)] internal static extern std.WideString* MarkingMenuItemMgd_Text(Item* item);
	[DllImport(NativeModule)] internal static extern std.WideString* MarkingMenuItemMgd_GetValue(Item* item);
	[DllImport(NativeModule)] internal static extern int MarkingMenuItemMgd_GetTag(Item* item);
	[DllImport(NativeModule)] internal static extern void MarkingMenuItemMgd_SetTag(Item* item, int tag);
	[DllImport(NativeModule)] internal static extern void MarkingMenuItemMgd_SetVisible(Item* item, [MarshalAs(UnmanagedType.U1)] bool visible);
	[DllImport(NativeModule)] internal static extern void MarkingMenuItemMgd_SetCheckable(Item* item, [MarshalAs(UnmanagedType.U1)] bool checkable);
	[DllImport(NativeModule)] internal static extern void MarkingMenuItemMgd_SetChecked(Item* item, [MarshalAs(UnmanagedType.U1)] bool @checked);
	[DllImport(NativeModule)] internal static extern void MarkingMenuItemMgd_SetEnabled(Item* item, [MarshalAs(UnmanagedType.U1)] bool enabled);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool MarkingMenuItemMgd_IsCheckable(Item* item);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool MarkingMenuItemMgd_IsChecked(Item* item);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool MarkingMenuItemMgd_IsEnabled(Item* item);

	[DllImport(NativeModule)] internal static extern Item* MenuMgd_ParentItem(Menu* menu);
	[DllImport(NativeModule)] internal static extern MarkingMenu* MenuMgd_ParentMarkingMenu(Menu* menu);
	[DllImport(NativeModule)] internal static extern Menu* MenuMgd_Parent(Menu* menu);
	[DllImport(NativeModule)] internal static extern Item* MenuMgd_AddItem(Menu* menu);
	[DllImport(NativeModule)] internal static extern Item* MenuMgd_AddSeparator(Menu* menu);
	[DllImport(NativeModule)] internal static extern Item* MenuMgd_InsertSeparator(Menu* menu, int index);
	[DllImport(NativeModule)] internal static extern int MenuMgd_IndexOfItem(Menu* menu, Item* item);
	[DllImport(NativeModule)] internal static extern int MenuMgd_IndexOfMenu(Menu* menu, Menu* subMenu);
	[DllImport(NativeModule)] internal static extern int MenuMgd_ItemCount(Menu* menu);
	[DllImport(NativeModule)] internal static extern Item* MenuMgd_Item(Menu* menu, int index);
	[DllImport(NativeModule)] internal static extern Item* MenuMgd_ItemOfMenu(Menu* menu, Menu* subMenu);
	[DllImport(NativeModule)] internal static extern void MenuMgd_RemoveItem(Menu* menu, int index);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool MenuMgd_IsEmpty(Menu* menu);
	[DllImport(NativeModule)] internal static extern void MenuMgd_Clear(Menu* menu);

	[DllImport(NativeModule)] internal static extern MarkingMenu* MarkingMenuMgd_Parent(MarkingMenu* markingMenu);
	[DllImport(NativeModule)] internal static extern Item* MarkingMenuMgd_ParentItem(MarkingMenu* markingMenu);
	[DllImport(NativeModule)] internal static extern Item* MarkingMenuMgd_AddItem(MarkingMenu* markingMenu, Position position);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool MarkingMenuMgd_HasItem(MarkingMenu* markingMenu, Position position);
	[DllImport(NativeModule)] internal static extern Item* MarkingMenuMgd_Item(MarkingMenu* markingMenu, Position position);
	[DllImport(NativeModule)] internal static extern void MarkingMenuMgd_RemoveItem(MarkingMenu* markingMenu, Position position);
	[DllImport(NativeModule)] internal static extern MarkingMenu* MarkingMenuMgd_AddMarkingMenu(MarkingMenu* markingMenu, Position position);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool MarkingMenuMgd_HasMarkingMenu(MarkingMenu* markingMenu, Position position);
	[DllImport(NativeModule)] internal static extern MarkingMenu* MarkingMenuMgd_MarkingMenu(MarkingMenu* markingMenu, Position position);
	[DllImport(NativeModule)] internal static extern void MarkingMenuMgd_RemoveMarkingMenu(MarkingMenu* markingMenu, Position position);
	[DllImport(NativeModule)] internal static extern Menu* MarkingMenuMgd_AddOverflowMenu(MarkingMenu* markingMenu);
	[DllImport(NativeModule)] internal static extern Menu* MarkingMenuMgd_OverflowMenu(MarkingMenu* markingMenu);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool MarkingMenuMgd_HasOverflowMenu(MarkingMenu* markingMenu);
	[DllImport(NativeModule)] internal static extern void MarkingMenuMgd_RemoveOverflowMenu(MarkingMenu* markingMenu);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool MarkingMenuMgd_IsEmpty(MarkingMenu* markingMenu);
	[DllImport(NativeModule)] internal static extern void MarkingMenuMgd_Clear(MarkingMenu* markingMenu);

	[DllImport(NativeModule)] internal static extern Options* MarkingMenuOptions_Mgd_CreateMarkingMenuOptionsMgd(Options* options);
	[DllImport(NativeModule)] internal static extern void MarkingMenuOptions_Mgd_DeallocateMarkingMenuOptions(Options* options);
	[DllImport(NativeModule)] internal static extern void MarkingMenuOptions_Mgd_SetLayout(Options* options, Layout layout);
	[DllImport(NativeModule)] internal static extern void MarkingMenuOptions_Mgd_SetScalingFactor(Options* options, float scalingFactor);
	[DllImport(NativeModule)] internal static extern void MarkingMenuOptions_Mgd_SetMenuTheme(Options* options, Theme theme);

	[DllImport(NativeModule)] internal static extern Controller* MarkingMenuCtrlMgd_GetInstance();
}

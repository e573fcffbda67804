/*
 * Writes start/end pairs of ETW (Event Tracing for Windows) events through one provider, timing
 * customization-section construction, Quick Access Toolbar loading, InfoCenter loading and ribbon
 * tab switches. The static constructor builds the provider and all eight descriptors once. Each
 * public write method first calls IsEnabled and returns true without writing when no session
 * listens. Payloads go through EventProviderVersionTwo, whose helpers place string or int
 * arguments into stack-allocated EventData blocks that point at pinned or local memory for one
 * native write.
 */
using System;
using System.Diagnostics.Eventing;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.Diagnostics
{
  public static class PERF_PROVIDER_AUTOCAD
  {
    /// <summary>
    /// Stays null when the static constructor exits early on an older OS; IsEnabled tests for that,
    /// so no write method dereferences it.
    /// </summary>
    private static EventProviderVersionTwo m_provider;

    private static Guid CustomizationSection_ConstructorGutsId
      = new Guid("70a37996-f53c-4816-858d-bd738d0cf33b");

    private static Guid QuickAccessToolbarService_LoadQuickAccessToolbarId
      = new Guid("b923d121-e3a4-4ea0-8b97-1f4679dc6665");

    private static Guid AcInfoCenterConn_LoadInfoCenterId
      = new Guid("b9f6d63d-a3cd-4723-b7ef-5b15ad489745");

    private static Guid RibbonTabSwitchId
      = new Guid("65589361-31a0-4018-b871-f75c7f5ee813");

    /// <summary>
    /// Set by the static constructor and passed by ref to the provider helpers, which read Level
    /// and Keywords from them. Each start/end pair shares a task number and differs only in event
    /// id and opcode, 10 for start and 11 for end.
    /// </summary>
    private static EventDescriptor StartCustomizationSectionConstructorGuts;
    private static EventDescriptor EndCustomizationSectionConstructorGuts;
    private static EventDescriptor StartLoadQuickAccessToolbarEvent;
    private static EventDescriptor EndLoadQuickAccessToolbarEvent;
    private static EventDescriptor StartLoadInfoCenterEvent;
    private static EventDescriptor EndLoadInfoCenterEvent;
    private static EventDescriptor StartRibbonTabSwitchEvent;
    private static EventDescriptor EndRibbonTabSwitchEvent;

    static PERF_PROVIDER_AUTOCAD()
    {
      // check the platform version, exit if it's XPSP2
      if (Environment.OSVersion.Version.Major < 6)
        return;

      // Only Major version 6 or above reaches here; below that, the provider and descriptors stay
      // unset and every write method reports success without writing.
      m_provider
        = new EventProviderVersionTwo(
          new Guid("f28fcf55-106e-43c7-8bf5-a36fc1d7f705"));

      StartCustomizationSectionConstructorGuts
        = new EventDescriptor(
          25, (byte)0x00, (byte)0x10, (byte)0x04, (byte)10, 13,
          unchecked((long)0x8000000000000001));

      EndCustomizationSectionConstructorGuts
        = new EventDescriptor(
          26, (byte)0x00, (byte)0x10, (byte)0x04, (byte)11, 13,
          unchecked((long)0x8000000000000001));

      StartLoadQuickAccessToolbarEvent
        = new EventDescriptor(
          27, (byte)0x00, (byte)0x10, (byte)0x04, (byte)10, 14,
          unchecked((long)0x8000000000000001));

      EndLoadQuickAccessToolbarEvent
        = new EventDescriptor(
          28, (byte)0x00, (byte)0x10, (byte)0x04, (byte)11, 14,
          unchecked((long)0x8000000000000001));

      StartLoadInfoCenterEvent
        = new EventDescriptor(
          29, (byte)0x00, (byte)0x10, (byte)0x04, (byte)10, 15,
          unchecked((long)0x8000000000000001));

      EndLoadInfoCenterEvent
        = new EventDescriptor(
          30, (byte)0x00, (byte)0x10, (byte)0x04, (byte)11, 15,
          unchecked((long)0x8000000000000001));

      // Unlike the other three pairs, the ribbon pair's keyword mask lacks the lowest bit.
      StartRibbonTabSwitchEvent
        = new EventDescriptor(
          31, (byte)0x00, (byte)0x10, (byte)0x04, (byte)10, 16,
          unchecked((long)0x8000000000000000));

      EndRibbonTabSwitchEvent
        = new EventDescriptor(
          32, (byte)0x00, (byte)0x10, (byte)0x04, (byte)11, 16,
          unchecked((long)0x8000000000000000));
    }

    public static bool IsEnabled()
    {
      // Reports whether any session has enabled the provider at all; the helpers then check each
      // descriptor's level and keywords.
      return !(m_provider == null) && m_provider.IsEnabled();
    }

    public static bool EventWriteStartCustomizationSectionConstructorGuts(
      System.String data1,
      System.String data2)
    {
      // Returns true when nothing listens, so a disabled trace counts as success; false can only
      // come from a failed write in the helper.
      return !IsEnabled()
        ? true
        : m_provider.TemplateTwoStringsEventTemplate(
          ref StartCustomizationSectionConstructorGuts, data1, data2);
    }

    public static bool EventWriteEndCustomizationSectionConstructorGuts(
      System.String data1,
      System.String data2)
    {
      return !IsEnabled()
        ? true
        : m_provider.TemplateTwoStringsEventTemplate(
          ref EndCustomizationSectionConstructorGuts, data1, data2);
    }

    public static bool EventWriteStartLoadQuickAccessToolbarEvent()
    {
      return !IsEnabled()
        ? true
        : m_provider.TemplateEventDescriptor(ref StartLoadQuickAccessToolbarEvent);
    }

    public static bool EventWriteEndLoadQuickAccessToolbarEvent()
    {
      return !IsEnabled()
        ? true
        : m_provider.TemplateEventDescriptor(ref EndLoadQuickAccessToolbarEvent);
    }

    public static bool EventWriteStartLoadInfoCenterEvent()
    {
      return !IsEnabled()
        ? true
        : m_provider.TemplateEventDescriptor(ref StartLoadInfoCenterEvent);
    }

    public static bool EventWriteEndLoadInfoCenterEvent()
    {
      return !IsEnabled()
        ? true
        : m_provider.TemplateEventDescriptor(ref EndLoadInfoCenterEvent);
    }

    public static bool EventWriteStartRibbonTabSwitchEvent(System.String data)
    {
      return !IsEnabled()
        ? true
        : m_provider.WriteEvent(ref StartRibbonTabSwitchEvent, data);
    }

    public static bool EventWriteEndRibbonTabSwitchEvent(System.String data)
    {
      return !IsEnabled()
        ? true
        : m_provider.WriteEvent(ref EndRibbonTabSwitchEvent, data);
    }
  }

  #region EventProviderVersionTwo

  /// <summary>
  /// Mirrors the 16-byte native ETW EVENT_DATA_DESCRIPTOR: a 64-bit address, a byte count and a
  /// reserved field. The explicit offsets keep that layout in both 32- and 64-bit processes.
  /// </summary>
  [StructLayout(LayoutKind.Explicit, Size = 16)]
  internal struct EventData
  {
    [FieldOffset(0)]
    internal ulong DataPointer;

    [FieldOffset(8)]
    internal uint Size;

    [FieldOffset(12)]
    internal int Reserved;
  }

  internal class EventProviderVersionTwo : EventProvider
  {
    internal EventProviderVersionTwo(Guid id) : base(id) { }

    /// <summary>
    /// Writes through the object-array WriteEvent overload with the values 0 and null, after
    /// checking the descriptor's level and keywords.
    /// </summary>
    internal unsafe bool TemplateEventDescriptor(
      ref EventDescriptor eventDescriptor)
    {
      return !IsEnabled(eventDescriptor.Level, eventDescriptor.Keywords)
        ? true
        : WriteEvent(
          ref eventDescriptor,
          new object[2] { 0, null });
    }

    internal unsafe bool TemplateOneIntEventTemplate(
      ref EventDescriptor eventDescriptor,
      int data)
    {
      int argumentCount = 1;
      bool retVal = true;
      if (IsEnabled(eventDescriptor.Level, eventDescriptor.Keywords))
      {
        // The entry points at the by-value parameter data, which lives for the whole call, so no
        // pinning is needed; 4 is the byte width of an int.
        EventData* userData = stackalloc EventData[argumentCount];
        EventData* userDataPtr = userData;
        userDataPtr->DataPointer = (ulong)&data;
        userDataPtr->Size = 4;

        retVal = WriteEvent(ref eventDescriptor, argumentCount, (IntPtr)userData);
      }

      return retVal;
    }

    internal unsafe bool TemplateTwoStringsEventTemplate(
      ref EventDescriptor eventDescriptor,
      string data1,
      string data2)
    {
      int argumentCount = 2;
      bool retVal = true;
      if (IsEnabled(eventDescriptor.Level, eventDescriptor.Keywords))
      {
        EventData* userData = stackalloc EventData[argumentCount];
        EventData* userDataPtr = userData;
        // Sizes count UTF-16 bytes including the terminating null, e.g. "abc" gives (3+1)*2 = 8;
        // checked raises OverflowException instead of storing a wrapped size.
        userDataPtr->Size = checked((uint)((data1.Length + 1) * 2));
        (userDataPtr + 1)->Size = checked((uint)((data2.Length + 1) * 2));

        // Pinning keeps both strings' character buffers from moving, so the stored addresses stay
        // valid. The write must happen inside this block.
        fixed (void*
          pdata1 = data1,
          pdata2 = data2)
        {
          userDataPtr->DataPointer = (ulong)pdata1;
          (userDataPtr + 1)->DataPointer = (ulong)pdata2;
          retVal = WriteEvent(ref eventDescriptor, argumentCount, (IntPtr)userData);
        }
      }
      return retVal;
    }
  }

  #endregion
}

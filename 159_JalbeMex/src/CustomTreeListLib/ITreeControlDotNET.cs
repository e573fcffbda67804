using System;

namespace CustomTreeListLib
{
    /// <summary>
    /// The tree control as the native host drives it. The members named here are the ones the
    /// control implements explicitly, because TreeList has members of the same names.
    /// </summary>
    public interface ITreeControlDotNET
    {
        void FilterNodes();
        void ClearNodes();
        void FullExpand();
    }

    /// <summary>
    /// The host side of the control: texts for the control's menus come from the host by ID.
    /// </summary>
    public interface ITreeListMessage
    {
        string LoadResourceString(uint resID);
    }

    /// <summary>
    /// How the control reports an event to the host: its window, the event and the event's data.
    /// </summary>
    public delegate void TreeControlDotNETMessage(IntPtr hwnd, CustomEventType eventType, EventArgs parameters);
}

using System;
using System.Windows.Forms;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Win32;

/// <summary>
/// ACResource owns the Resource of AutoCam Link.
/// </summary>
partial class ACResource
{
    /// <summary>
    /// GetInstance
    /// </summary>
    /// <returns></returns>
    public static ACResource GetInstance()
    {
        // Lazy singleton without locking, so it expects access from a single thread.
        if (gInstance == null)
        {
            gInstance = new ACResource();
        }

        return gInstance;
    }

    /// <summary>
    /// Constructor 
    /// </summary>
    private ACResource()
    {
        // Name tables are filled before the library loads, as loading may depend on them.
        InitCursorNames();
        InitTextureNames();
        LoadResourceLibrary();
    }

    /// <summary>
    /// FreeResourceLibrary releases the Dll
    /// </summary>
    void FreeResourceLibrary()
    {
        // Free only a loaded module; the handle is then zeroed so a second call does nothing.
        if (m_hInstResource != IntPtr.Zero)
        {
            //free dll
            Kernel32.FreeLibrary(m_hInstResource);
        }

        m_hInstResource = IntPtr.Zero;


    }


    void InitModelNames()
    {
    }


    /// <summary>
    /// singleton object
    /// </summary> 
    static ACResource gInstance = null;

    /// <summary>
    /// Resource Dll(module) Instance
    /// </summary>        
    IntPtr m_hInstResource;

    /// <summary>
    /// Bitmaps
    /// </summary>
    Bitmap[] m_textureBitmaps;

    /// <summary>
    /// Cursors
    /// </summary>
    Cursor[] m_cursors;
}

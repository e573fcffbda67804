/// <summary>
/// Stand-ins for the cursor and texture name tables and the resource module's name, left empty
/// like InitModelNames: no names are filled and no module is loaded, so the handle stays zero and
/// FreeResourceLibrary frees nothing.
/// </summary>
partial class ACResource
{
    void InitCursorNames()
    {
    }

    void InitTextureNames()
    {
    }

    void LoadResourceLibrary()
    {
    }
}

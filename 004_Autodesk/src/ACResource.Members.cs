/// <summary>
/// The cursor and texture name tables and the resource module's name are not in the recovered
/// code (like InitModelNames, they are left empty): no names are filled and no module is loaded,
/// so the handle stays zero and FreeResourceLibrary frees nothing.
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

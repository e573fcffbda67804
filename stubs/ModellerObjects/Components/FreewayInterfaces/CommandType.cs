// Stand-in for the modeller's interfaces: the kinds a command classifies itself as (Error: a
// command that is not to be run again; UserDefined: the kind a context-menu entry starts as).
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public enum CommandType
    {
        Error,
        eConfiguration,
        UserDefined,
        Normal,
        CommandItem,
        Modify,
        View,
        ContextMenu,
        eAction,
        WithSelection,
        COMMAND_TYPE_DIRECT,
        SelectionCommand,
        e_PropertyToolCommand,
        Container,
        Document,
        Edit,
        Interactive,
        Process,
        Constraint,
        eUpdate,
        mAssemblyCmd,
        AssembleComponentCommand,
        RenameObjectCommand,
        Pencil,
        SingleInvocationCommand,
        kPostCommandSelection,
        ASSOCIATIVE,
        Temporary,
        eFWUIGeneralCommand,
        eFWUI2DCommand,
        UIGroupCommand,
        Display,
        CommandInteractor,
        Command,
        eNavigate,
        GeneralCommand
    }
}

namespace Braletor.GEPS.ClientFramework.Core
{
    /// <summary>How an editor was closed (handed to its host detail frame's AfterCloseEditor): Accepted or Cancel
    /// by the user's choice; Save when the editor saved its own model; Modal for an editor shown in a modal window
    /// that applied its choice; Sucess when the editor's work was applied.</summary>
    public enum GEPSCloseEditorType
    {
        Accepted,
        Cancel,
        Modal,
        Save,
        Sucess
    }
}

namespace Braletor.GEPS
{
    /// <summary>
    /// The message dialogs of Braletor.GSP.WinForm.MsgBox, found by every Braletor.GEPS namespace.
    /// </summary>
    public sealed class MsgBox : Braletor.GSP.WinForm.MsgBox
    {
        private MsgBox()
        {
        }
    }
}

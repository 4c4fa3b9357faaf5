namespace Braletor.GSP.WinForm.DbUtils
{
    /// <summary>A step of a running process (hang up, end, resume).</summary>
    public delegate void OptionPro();
}

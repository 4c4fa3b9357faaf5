namespace Braletor.TALRELIN.ClientFramework.Triggers
{
    /// <summary>
    /// The trigger installer of Braletor.GEPS.ClientFramework.Triggers, for the modules that import this namespace.
    /// </summary>
    public sealed class TriggerInstaller : Braletor.GEPS.ClientFramework.Triggers.TriggerInstaller
    {
        private TriggerInstaller()
        {
        }
    }
}

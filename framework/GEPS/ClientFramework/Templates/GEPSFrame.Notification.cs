using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Templates
{
    public partial class GEPSFrame
    {
        /// <summary>What a detail frame tells its frame (e.g. that its pages or data changed).</summary>
        public class GEPSDetailFrameNotification
        {
            public GEPSDetailFrameNotification(string AName, object AData = null)
            {
                Name = AName;
                Data = AData;
            }

            public string Name { get; private set; }
            public object Data { get; private set; }
        }

        /// <summary>A detail frame (ADetailFrame) tells the frame something; frames override to follow it (show or
        /// hide pages...). Detail frames call it through their MasterFrame.</summary>
        public virtual void HandleDetailNotification(IGSPComponent ADetailFrame, GEPSDetailFrameNotification ANotification)
        {
            UpdateModuleState();
        }
    }
}

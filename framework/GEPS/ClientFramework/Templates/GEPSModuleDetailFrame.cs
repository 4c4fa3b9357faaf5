using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>Detail page of a module frame with a layout of its own: access to the owner's module, model and
    /// database; the life cycle of <see cref="GEPSDetailFrame"/>.</summary>
    public class GEPSModuleDetailFrame : GEPSDetailFrame
    {
        public GEPSFrame ModuleFrame
        {
            get { return MasterFrame; }
        }

        /// <summary>The owner's module (the owning frame).</summary>
        public GEPSFrame Module
        {
            get { return MasterFrame; }
        }

        public bool CanModify
        {
            get { return MasterFrame != null && MasterFrame.CanModify(); }
        }

        /// <summary>This frame's settings: the element of the module's settings named by GetDefaultConfigNodePath.</summary>
        public IXMLNode ConfigNode
        {
            get { return GetConfigNode(GetDefaultConfigNodePath()); }
        }

        public void LogCommand()
        {
            MasterFrame.LogCommand();
        }
    }
}

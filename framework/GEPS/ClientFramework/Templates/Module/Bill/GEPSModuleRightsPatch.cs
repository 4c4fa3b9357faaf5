using System;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework.Templates.Module.Bill
{
    /// <summary>How far a patch opens a module: VisibleOnly lets the user look at its bills, not change them.</summary>
    public enum PatchRightsMode
    {
        VisibleOnly, Full
    }

    /// <summary>
    /// Lends the user rights on a deployed module for a while (a screen that shows other modules' bills) and gives
    /// the deploy record its own rights back afterwards. A patch record (Code, Name, EntDeploy, BrowseMode as it was,
    /// Visible: the module is only a menu entry with no screen to show) stands for each patched module.
    /// </summary>
    public class GEPSModuleRightsPatch
    {
        /// <summary>BrowseMode of a deploy record: its bills are opened for browsing only.</summary>
        public const int CBrowseOnly = 1;

        public static readonly GEPSModuleRightsPatch Instance = new GEPSModuleRightsPatch();

        private IGSPTable FPatches;

        private IGSPTable Patches
        {
            get
            {
                if (FPatches == null)
                {
                    GSPTableSchema LSchema = new GSPTableSchema("ModuleRightsPatch");
                    LSchema.AddField("ID", TGSPDataType.dtInteger);
                    LSchema.PrimaryKey = "ID";
                    LSchema.AddField("Code", TGSPDataType.dtString);
                    LSchema.AddField("Name", TGSPDataType.dtString);
                    LSchema.AddField("EntDeploy", TGSPDataType.dtInteger);
                    LSchema.AddField("BrowseMode", TGSPDataType.dtInteger);
                    LSchema.AddField("Visible", TGSPDataType.dtBoolean);
                    FPatches = GSPEngine.Instance().CreateTempTable("ModuleRightsPatch", GSPEngine.Instance().CreateModel(), LSchema);
                    FPatches.Mode = TGSPMode.Normal;
                }
                return FPatches;
            }
        }

        private static IGSPRecord DeployRecord(string AModuleCode, int AEntDeploy)
        {
            return FrameworkAuthorization.GetCurrentSession()._GetModuleDeployRecord(AModuleCode, AEntDeploy);
        }

        /// <summary>Opens module AModuleCode by AMode; the patch record, or null when the module is not deployed.
        /// Patching an already patched module keeps the rights saved first.</summary>
        public IGSPRecord PatchRights(string AModuleCode, int AEntDeploy, PatchRightsMode AMode)
        {
            IGSPRecord LDeploy = DeployRecord(AModuleCode, AEntDeploy);
            if (LDeploy == null)
                return null;
            IGSPRecord LPatch = Patches.Locate("Code;EntDeploy", new object[] { AModuleCode, AEntDeploy });
            if (LPatch == null)
            {
                LPatch = Patches.NewRecord("ID;Code;Name;EntDeploy;BrowseMode;Visible", new object[] { GSPEngine.NewTempID(),
                    AModuleCode, LDeploy.GetAsString("Name"), AEntDeploy, LDeploy.GetAsInteger("BrowseMode"),
                    LDeploy.FindField("FrameKey") == null || string.IsNullOrEmpty(LDeploy.GetAsString("FrameKey")) });
            }
            LDeploy.SetAsInteger("BrowseMode", AMode == PatchRightsMode.VisibleOnly ? CBrowseOnly : 0);
            return LPatch;
        }

        /// <summary>Gives module AModuleCode back the rights it had before PatchRights; nothing when it was not patched.</summary>
        public void RestoreRights(string AModuleCode, int AEntDeploy)
        {
            IGSPRecord LPatch = Patches.Locate("Code;EntDeploy", new object[] { AModuleCode, AEntDeploy });
            if (LPatch == null)
                return;
            IGSPRecord LDeploy = DeployRecord(AModuleCode, AEntDeploy);
            if (LDeploy != null)
                LDeploy.SetAsInteger("BrowseMode", LPatch.GetAsInteger("BrowseMode"));
            LPatch.Delete();
        }
    }
}

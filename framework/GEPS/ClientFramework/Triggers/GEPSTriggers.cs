using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Braletor.Common.Xml;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using DevExpress.XtraTab;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    /// <summary>
    /// Helpers for the triggers that a frame builds from its config.
    /// </summary>
    public static class GEPSTriggers
    {
        /// <summary>
        /// Adds to AViews (made when null) the views shown by the detail frames on the pages of
        /// ADetailPages that ANode names (each child's text: a page's caption or name; no children:
        /// every page). A detail frame's views are its table and view components, one per table.
        /// </summary>
        public static void DoBuildClearDetailFrameViews(object AFrame, IXMLNode ANode, GEPSTabControl ADetailPages, ref List<IGSPView> AViews)
        {
            if (AViews == null)
                AViews = new List<IGSPView>();
            if (ADetailPages == null)
                return;
            List<string> LNames = new List<string>();
            if (ANode != null)
                foreach (IXMLNode LChild in ANode.Childs)
                    if (LChild.AsString.Length > 0)
                        LNames.Add(LChild.AsString);
            foreach (XtraTabPage LPage in ADetailPages.TabPages)
            {
                if (LNames.Count > 0 && !LNames.Exists(n => string.Equals(n, LPage.Text, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(n, LPage.Name, StringComparison.OrdinalIgnoreCase)))
                    continue;
                foreach (Control LControl in LPage.Controls)
                    AddViews(LControl, AViews);
            }
        }

        /// <summary>
        /// Installs the triggers of AFrame's settings (Triggers/Trigger: Class, the trigger's registration key; Table, the
        /// table of the frame's model it listens to; its own settings as child elements): each is created for the
        /// table, reads its settings, is attached and joins the frame's ModelTriggers. Those installed before (by an
        /// earlier load) are detached first.
        /// </summary>
        public static void InstallConfigTriggers(Templates.GEPSFrame AFrame)
        {
            foreach (GEPSTableTrigger LOld in AFrame.ModelTriggers.FindAll(t => t is GEPSTableTrigger && ((GEPSTableTrigger)t).Frame == AFrame))
            {
                LOld.DetachTriggers();
                AFrame.ModelTriggers.Remove(LOld);
            }
            IXMLNode LTriggers = AFrame.GetConfigNode("Triggers");
            if (LTriggers == null)
                return;
            foreach (IXMLNode LNode in LTriggers.Childs)
            {
                GEPSTableTrigger LTrigger = (GEPSTableTrigger)Core.GEPSRegisterGroup.CreateInstance(LNode.GetAttribute("Class", ""),
                    AFrame.BizModel.TableByName(LNode.GetAttribute("Table", "")));
                LTrigger.Frame = AFrame;
                LTrigger.LoadFromConfigXML(LNode, AFrame is Templates.GEPSBillFrame ? ((Templates.GEPSBillFrame)AFrame).pcBillDetail : null);
                LTrigger.AttachTriggers();
                AFrame.ModelTriggers.Add(LTrigger);
            }
        }

        private static void AddViews(Control AFrame, List<IGSPView> AViews)
        {
            for (Type LType = AFrame.GetType(); LType != null && LType != typeof(Control); LType = LType.BaseType)
                foreach (FieldInfo LField in LType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    GSPViewProvider LProvider = typeof(GSPViewProvider).IsAssignableFrom(LField.FieldType) ? LField.GetValue(AFrame) as GSPViewProvider : null;
                    IGSPView LView = LProvider == null ? null : LProvider.ViewIntf;
                    if (LView != null && !AViews.Exists(v => v.Table == LView.Table))
                        AViews.Add(LView);
                }
        }
    }
}

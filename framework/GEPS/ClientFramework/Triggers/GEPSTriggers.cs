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

/*
 * Provides a registered module-frame template that opens a detail form for a record id.
 * ViewDetailInternal looks up only the first module code in the session's deployment table. Unless
 * ignoreDeploy is set, it also requires a user module record for that code under the frame's
 * EntDeploy and OrgID. It then reads the module's XML config and splits the DetailInfoModuleCodes
 * text on semicolons. That list and the id go to GEPSHTDetailInfoForm.Execute.
 */
using System;
using System.Collections.Generic;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework ;
using System.Runtime.InteropServices;

namespace Braletor.GEPS.Business.Modules.HT
{  
    [GEPSTypeRegister(GEPSType.ModuleFrame, Key = "GEPSHTWebFrame", DisplayName = "合同查询模板")]
    [ComVisible(true)]
    public class GEPSHTWebFrame : GEPSWebModuleFrame
    {
        private System.ComponentModel.IContainer components;

        public GEPSHTWebFrame()
        {
            InitializeComponent();
        }

        protected override bool ViewDetailInternal(string[] moduleCodes, int id, bool ignoreDeploy = false)
        {
            // If moduleCodes is empty, this string stays empty, so Split yields a single empty
            // entry and the form still opens with a true result.
            string strDetailInfoModuleCodes = string.Empty;
            if (moduleCodes.Length > 0)
            {
                // 1. 获取配置文件名称
                string configFile;
                IGSPRecord moduleRecord = GEPSClientRuntime.Session.ModuleDeployTable.Locate("Code", moduleCodes[0]);
                if (moduleRecord == null)
                    return false;

                // Passing ignoreDeploy as true skips the per-user deployment check; a missing
                // module record still fails above.
                if (ignoreDeploy == false)
                {
                    IGSPRecord deployRecord = GEPSClientRuntime.Session._GetUserModuleRecord(moduleCodes[0],
                    Module.ModuleContext.EntDeploy, Module.ModuleContext.OrgID);
                    if (deployRecord == null)
                        return false;
                }

                // When the ConfigFile column is empty, an empty name is passed on to
                // GetModuleConfigNode.
                if (!string.IsNullOrEmpty(moduleRecord.GetAsString("ConfigFile")))
                {
                    configFile = moduleRecord.GetAsString("ConfigFile");
                }
                else
                {
                    configFile = "";
                }

                // 2. 读取xml配置文件
                IXMLNode moduleConfigNode = GEPSControlUtils.GetModuleConfigNode(configFile);
                if (moduleConfigNode == null)
                    return false;

                IXMLNode nodeDetailInfoModuleCodes = moduleConfigNode.FindSingleChildByName("DetailInfoModuleCodes");
                if (nodeDetailInfoModuleCodes == null)
                    return false;

                // The node text is used as is, so "A;B" becomes ["A","B"] and a trailing ";" adds
                // an empty entry.
                strDetailInfoModuleCodes = nodeDetailInfoModuleCodes.Text;
            }
            GEPSHTDetailInfoForm.Execute(this, this, new List<String>(strDetailInfoModuleCodes.Split(';')), id);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}

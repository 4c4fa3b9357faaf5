/*
 * Shows a grid over a configurable table (tblHT via dsHT) next to the inherited bill list, and
 * filters the bill list to rows whose configured key matches the current dsHT row. OnLoadConfig
 * supplies the table, key field and grid settings. When FJDetailFrame reports an addition, DoAddFJ
 * appends a bill list row for that key if none exists.
 */
using System;
using System.ComponentModel;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ServiceAgent;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>
    /// 通用单据模板
    /// </summary>
    [GEPSTypeRegister(GEPSType.Template, Key = "TGEPSFBWDGLFrame", DisplayName = "分包安全管理,劳务分包管理 ")]
    public partial class GEPSFBWDGLFrame : GEPSBillFrame
    {
        /// <summary>
        /// Set from HTPKFieldName in OnLoadConfig; the filter and DoAddFJ both use it.
        /// </summary>
        string FHTPKFieldName = "";

        public GEPSFBWDGLFrame()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 获取合同主表grid
        /// </summary>
        /// <returns></returns>
        protected override GSPDBCustomGrid GetMasterGrid()
        {
            return this.ggHT;
        }

        /// <summary>
        /// Handles the detail frame's Added event. If Locate finds no tblBillList row with the
        /// current dsHT key (say 42), it appends a new row with key 42, so the added item has a
        /// matching bill list row.
        /// </summary>
        private void DoAddFJ(object sender, EventArgs e)
        {
            IGSPRecord record = null;
            if (this.tblBillList.Locate(FHTPKFieldName, this.dsHT.GetAsInteger(FHTPKFieldName)) == null)
            {
                record = this.tblBillList.NewRecord();
                record.SetAsInteger(FHTPKFieldName, this.dsHT.GetAsInteger(FHTPKFieldName));
                this.tblBillList.Append(record);
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            GEPSDJFJDetailFrame newFrame = (GEPSDJFJDetailFrame)FJDetailFrame;

            // Needs a current dsHT row, plus CanAdd when there is no bill list row yet (DoAddFJ
            // creates one) or CanModify otherwise.
            newFrame.acAdd.EnableExpr = "not IsNull(@dsHT) and ((IsNull(@dsBillList) and @dsModule.CanAdd) or (not IsNull(@dsBillList) and @dsModule.CanModify))";
            newFrame.acAddByTemplate.EnableExpr = newFrame.acAdd.EnableExpr;
            newFrame.acAddFromDisk.EnableExpr = newFrame.acAdd.EnableExpr;
            newFrame.acAddEmpty.EnableExpr = newFrame.acAdd.EnableExpr;

            newFrame.Added += new EventHandler(DoAddFJ);
        }

        protected override void OnInit()
        {
            base.OnInit();
           this.tblBillList.TableName = "ZDYDJ";
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            this.tblHT.TableName = GetConfigStrVal("HTTableName", tblHT.TableName);
            FHTPKFieldName = GetConfigStrVal("HTPKFieldName");
            // With key ID this becomes "ID = @dsHT.ID".
            this.vpiBillList.Filter = FHTPKFieldName + " = @dsHT." + FHTPKFieldName;
            this.ggHT.PersistentValue = GetConfigStrVal("HTGridSetting", this.ggHT.PersistentValue);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            this.ggHT.Active = true;
        }
    }
}

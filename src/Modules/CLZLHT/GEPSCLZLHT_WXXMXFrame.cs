/*
 * Edits the maintenance-item rows of CL_ZLHT_WXXMX, where a row's ZLHTWXXMXPID points to its
 * parent. After data loads, after-update triggers on BH, MC and JLDW are attached, and all three
 * run OnAfterUpdateField. OnDetachTriggers removes the same handler instances again. When one of
 * these fields changes on a top-level row, the new value is written to that row's child rows in
 * the database. The toolbar gets add, delete and a select-changed-items command, enabled only for
 * modifiable bills whose list Type is 2.
 */
using System;
using System.ComponentModel;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using System.Windows.Forms;
using System.Drawing;
namespace Braletor.GEPS.Business.Modules.CLZLHT
{
    // 周转材料租赁合同-维修项明细
    [GEPSTypeRegister(GEPSType.PopupForm, Key = "TGEPSCLZLHT_WXXMXFrame", DisplayName = "周转材料租赁合同-维修项明细")]
    [ToolboxItem(false)]
    public class GEPSCLZLHT_WXXMXFrame : GEPSBillGridDetailFrame
    {
        //内部属性
        private TGSPAfterUpdateFieldHandler _OnAfterUpdateFieldBHHandler;
        /// <summary>
        /// One handler object per field, built once in the constructor, so that detach is given the
        /// very instances that attach was given.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _OnAfterUpdateFieldMCHandler;
        private TGSPAfterUpdateFieldHandler _OnAfterUpdateFieldJLDWHandler;

        #region Controls
        private System.ComponentModel.IContainer components;
        private C1.Win.C1Command.C1CommandControl c1CommandControlAdd;
        private C1.Win.C1Command.C1CommandLink c1btnAdd;
        private C1.Win.C1Command.C1Command c1CommandDelete;
        private C1.Win.C1Command.C1Command c1CommandSelectBGWXX;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;
        private C1.Win.C1Command.C1CommandLink c1btnSelectBGWXX;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectBGWXX;

        public GEPSCLZLHT_WXXMXFrame()
            : base()
        {
            InitializeComponent();

            this._OnAfterUpdateFieldBHHandler = new TGSPAfterUpdateFieldHandler(OnAfterUpdateField);
            this._OnAfterUpdateFieldMCHandler = new TGSPAfterUpdateFieldHandler(OnAfterUpdateField);
            this._OnAfterUpdateFieldJLDWHandler = new TGSPAfterUpdateFieldHandler(OnAfterUpdateField);
        }

        protected override void OnAfterLoadData()
        {
            // The base load runs first, and then each of the three field triggers is attached.
            base.OnAfterLoadData();

            //附加触发器
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblBillDetail, "BH", this._OnAfterUpdateFieldBHHandler, true,true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblBillDetail, "MC", this._OnAfterUpdateFieldMCHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblBillDetail, "JLDW", this._OnAfterUpdateFieldJLDWHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            // Detach mirrors the three attach calls and runs before base.OnDetachTriggers.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblBillDetail, "BH", this._OnAfterUpdateFieldBHHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblBillDetail, "MC", this._OnAfterUpdateFieldMCHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblBillDetail, "JLDW", this._OnAfterUpdateFieldJLDWHandler, true);

            base.OnDetachTriggers();
        }

        /// <summary>
        /// 当更改前面的内容之后，将相关的值更新到下个层级去
        /// </summary>
        /// <param name="AField"></param>
        /// <param name="AIsExprUpdate"></param>
        private void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            // The pause brackets the SQL update that pushes the value down the tree.
            BizModel.ModelIntf.BeginPauseCommand();
            // 从子向父更新者不要
            if (AField.Record.GetIsNull("ZLHTWXXMXPID"))
            {
                // AField.FieldName is BH, MC or JLDW, set by the triggers. For example, setting MC
                // to Pump on record 42 runs: update CL_ZLHT_WXXMX set MC = 'Pump' where
                // IsChildRecord(ZLHTWXXMXPID, 42).
                AField.Record.Table.Model.ExecuteSQL(string.Format("update CL_ZLHT_WXXMX set {0} = {1} where IsChildRecord(ZLHTWXXMXPID, {2})",
                    AField.FieldName,
                    Braletor.Common.GrandStrUtils.QuotedStr(AField.AsString, '\''),
                    AField.Record.ID), false);
            }
            BizModel.ModelIntf.EndPauseCommand();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the grid's table to CL_ZLHT_WXXMX, hides Excel import with VisibleExpr "false", and
        /// renames add and delete for maintenance items. acSelectBGWXX gets the same enable rule as
        /// the material frame.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLZLHT_WXXMXFrame));
            this.c1btnAdd = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandControlAdd = new C1.Win.C1Command.C1CommandControl();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.c1btnSelectBGWXX = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelectBGWXX = new C1.Win.C1Command.C1Command();
            this.acSelectBGWXX = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete,
            this.c1btnSelectBGWXX});
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));

            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.c1ImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1ImportExcel.Image")));

            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CL_ZLHT_WXXMX";
            // 
            // acAdd
            // 
            this.acAdd.Text = "增加维修项";
            // 
            // acExportExcel
            // 
            this.acExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel.Image")));
            this.acImportExcel.ImageIndex = 87;
            this.acExportExcel.VisibleExpr = "";
            // 
            // acDelete
            // 
            this.acDelete.Text = "删除维修项";
            // 
            // acImportExcel
            // 
            this.acImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acImportExcel.Image")));
            this.acImportExcel.ImageIndex = 87;
            this.acImportExcel.VisibleExpr = "false";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelectBGWXX);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandControlAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelectBGWXX);
            // 
            // c1btnAdd
            // 
            this.c1btnAdd.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnAdd.Command = this.c1CommandControlAdd;
            // 
            // c1CommandControlAdd
            // 
            this.alModuleDetail.SetAction(this.c1CommandControlAdd, this.acAdd);
            this.c1CommandControlAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandControl1.Image")));
            this.c1CommandControlAdd.Name = "c1CommandControlAdd";
            this.c1CommandControlAdd.Text = "增加维修项";
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 1;
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除维修项";
            // 
            // c1btnSelectBGWXX
            // 
            this.c1btnSelectBGWXX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSelectBGWXX.Command = this.c1CommandSelectBGWXX;
            this.c1btnSelectBGWXX.SortOrder = 2;
            // 
            // c1CommandSelectBGWXX
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelectBGWXX, this.acSelectBGWXX);
            this.c1CommandSelectBGWXX.Image = ((System.Drawing.Image)(resources.GetObject("c1Command2.Image")));
            this.c1CommandSelectBGWXX.Name = "c1CommandSelectBGWXX";
            this.c1CommandSelectBGWXX.Text = "选择变更维修项";
            // 
            // acSelectBGWXX
            // 
            this.acSelectBGWXX.EnableExpr = "@dsModule.CanModify and (@dsBillList.Type = 2)";
            this.acSelectBGWXX.Image = ((System.Drawing.Image)(resources.GetObject("acSelectBGWXX.Image")));
            this.acSelectBGWXX.ImageIndex = 20;
            this.acSelectBGWXX.Name = "acSelectBGWXX";
            this.acSelectBGWXX.Owner = this;
            this.acSelectBGWXX.Text = "选择变更维修项";
            this.acSelectBGWXX.VisibleExpr = null;
            // 
            // GEPSCLZLHT_WXXMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLZLHT_WXXMXFrame";
            ((System.ComponentModel.ISupportInitialize)(alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion
    }
}

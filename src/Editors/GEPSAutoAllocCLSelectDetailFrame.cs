/*
 * Selection frame that adds an optional automatic allocation of a typed quantity across the source
 * records sharing one CLID. With the box unchecked, moving in works as in the base frame. With it
 * checked, OnMoveIn validates the quantity and passes the current row's CLID to OnAutoAllocate,
 * which rebuilds that CLID's result rows and fills each one's _FPSL share. GetSelectResultTable
 * adds the _FPSL field, and OnLoadConfig names the quantity field read during allocation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;

using Braletor.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;

using Braletor.GEPS.ClientFramework;
using System.Collections.Generic;

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    /// 自动分配材料数量选择单元
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.TFrame, Key = "TGEPSAutoAllocCLSelectDetailFrame", DisplayName = "自动分配材料数量选择单元")]
    public class GEPSAutoAllocCLSelectDetailFrame : GEPSMultiSelectDetailFrame
    {
        /// <summary>
        /// Name of the inner float field added to the result table, which receives each moved-in
        /// record's allocated share.
        /// </summary>
        internal const string CField_FPSL = "_FPSL";

        /// <summary>
        /// 自动分配材料数量
        /// </summary>
        protected TextBox edtQuantity;

        /// <summary>
        /// 启用自动分配
        /// </summary>
        protected CheckBox ckAutoAllocate;
        /// <summary>
        /// 数量字段名
        /// </summary>
        public string SLFieldName { get; set; }

        public GEPSAutoAllocCLSelectDetailFrame()
        {
            InitializeComponent();
        }

        private void ckAutoAllocate_CheckedChanged(object sender, EventArgs e)
        {
            SetAutoAlloc(ckAutoAllocate.Checked);
        }

        /// <summary>
        /// Returns true only for a number above 0, placing it in AQuantity. Empty or blank text,
        /// non-numeric text and values of 0 or less each show a prompt and return false with
        /// AQuantity set to 0.
        /// </summary>
        private bool CheckGetAutoAllocateQuantity(string AInput, out double AQuantity)
        {
            if(string.IsNullOrEmpty(AInput) || string.IsNullOrEmpty(AInput.Trim()))
            {
                MsgBox.PromptDlg("请填写自动分配数量");
            }
            else if(!GrandStrUtils.IsNumeric(AInput))
            {
                MsgBox.PromptDlg("自动分配数量必须为数值");
            }
            else
            {
                AQuantity = Convert.ToDouble(AInput);
                if (AQuantity > 0)
                    return true;
                MsgBox.PromptDlg("自动分配数量应该为大于0的数值");
            }
            AQuantity = 0;
            return false;
        }

        /// <summary>
        /// The equality check avoids re-setting the box when called from its own CheckedChanged
        /// handler. The quantity box is editable, with a window background, only while auto
        /// allocation is on.
        /// </summary>
        private void SetAutoAlloc(bool AValue)
        {
            if (ckAutoAllocate.Checked != AValue)
                ckAutoAllocate.Checked = AValue;

            edtQuantity.ReadOnly = (!AValue);
            if (edtQuantity.ReadOnly)
                edtQuantity.BackColor = SystemColors.ButtonFace;
            else
                edtQuantity.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// With auto allocation on, an invalid quantity stops the move entirely, and only the CLID
        /// of the current source row is allocated.
        /// </summary>
        protected override void OnMoveIn()
        {
            if (!ckAutoAllocate.Checked)
            {
                base.OnMoveIn();
                return;
            }

            double AQuantity;
            if (!CheckGetAutoAllocateQuantity(edtQuantity.Text.Trim(), out AQuantity))
                return;
            IGSPRecord AClRecord = ggData.GetCurRecord();
            OnAutoAllocate(AClRecord.GetAsInteger("CLID"), AQuantity);
        }

        /// <summary>
        /// Move-in-all is offered only while auto allocation is off.
        /// </summary>
        protected override bool CanMoveInAll()
        {
            return base.CanMoveInAll() && (!ckAutoAllocate.Checked);
        }

        /// <summary>
        /// Example: a requested 10 against source quantities 4, 3, 5 gives shares of 4 and 3,
        /// leaving 3; the third record then takes 3 and the loop stops. For 20, all three records
        /// take their full quantities, 8 stays unallocated, and the prompt removes them again.
        /// </summary>
        protected virtual void OnAutoAllocate(int ACLID, double AQuantity)
        {
            // Observers stay locked for the whole rebuild and are released in finally, even if a
            // step throws.
            tblResultData.ModelIntf.BeginLockObservers();
            IGSPRecord LRecord = null;
            try
            {
                // Result rows already present for this CLID are cleared first, so repeating the
                // allocation replaces the earlier shares.
                tblResultData.ModelIntf.BatchRemoveRecord(tblResultData.CreateRecordList(
                    String.Format("CLID = {0}", ACLID), null));

                double LFPSL = AQuantity;
                IGSPRecordList LAffectedRecords = GSPEngine.Instance().CreateRecordList();
                for (int I = 0; I < vwData.RecordCount; I++)
                {
                    // Only records for which MoveInRecord returns true take part; LRecord then
                    // holds the result record it passes back.
                    if ((vwData[I].GetAsInteger("CLID") == ACLID) && MoveInRecord(vwData[I], ref LRecord))
                    {
                        // A result of -1 is taken to mean the source quantity is below the
                        // remainder. An equal quantity goes to the else branch and ends the loop.
                        if (GrandStrUtils.CompareValue(vwData[I].GetAsFloat(SLFieldName), LFPSL, 0) == -1)
                        {
                            // 当数量不够分配时
                            LRecord.SetAsFloat(CField_FPSL, LRecord.GetAsFloat(SLFieldName));
                            LFPSL -= LRecord.GetAsFloat(CField_FPSL);
                        }
                        else
                        {
                            // 当数量够分配时
                            LRecord.SetAsFloat(CField_FPSL, LFPSL);
                            LFPSL = 0;
                            break;
                        }
                        // The record that settles the remainder breaks out before reaching this
                        // line, so the list holds only records given their full quantity.
                        LAffectedRecords.Add(LRecord);
                    }
                }

                if (GrandStrUtils.CompareValue(LFPSL, 0, 0) == 1)
                {
                    MsgBox.PromptDlg("输入的数量大于可用数量");
                    tblResultData.ModelIntf.BatchRemoveRecord(LAffectedRecords);
                }
            }
            finally
            {
                tblResultData.ModelIntf.EndLockObservers();
            }
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            // OnAutoAllocate reads source and result quantities through this name.
            SLFieldName = GetConfigStrVal("SLFieldName");
        }

        protected override IGSPTable GetSelectResultTable()
        {
            IGSPTable LResult = base.GetSelectResultTable();
            IGSPFieldSchema LFieldSchema = LResult.TableSchema.FieldSchemas.Find(GEPSAutoAllocCLSelectDetailFrame.CField_FPSL);

            // Only result-kind tables get the field. Edit mode is needed to change the schema, and
            // table mode is restored in finally.
            if (LResult.TableKind == TGSPTableKind.dtkResult)
            {
                LResult.Mode = TGSPMode.smEdit;
                try
                {
                    LFieldSchema = LResult.TableSchema.FieldSchemas.Add(TGSPFieldKind.fkInner);
                    LFieldSchema.DataType = TGSPDataType.fdtFloat;
                    LFieldSchema.FieldName = GEPSAutoAllocCLSelectDetailFrame.CField_FPSL;
                }
                finally
                {
                    LResult.Mode = TGSPMode.smTable;
                }
            }

            return LResult;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Starts with auto allocation off, so the quantity box is read-only until the box is
            // ticked.
            SetAutoAlloc(false);
        }

        private void InitializeComponent()
        {
            this.ckAutoAllocate = new System.Windows.Forms.CheckBox();
            this.edtQuantity = new System.Windows.Forms.TextBox();
            this.sccData.BeginInit();
            this.sccData.SuspendLayout();
            this.alSelectDetail.BeginInit();
            this.c1CHSelect.BeginInit();
            this.pnlButtons.SuspendLayout();
            this.pnlSelection.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.SuspendLayout();
            // 
            // sccData
            // 
            this.sccData.Size = new System.Drawing.Size(555, 480);
            // 
            // pmSelect
            // 
            this.pmSelect.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiMoveIn,
            this.c1tbiMoveInAll});
            // 
            // c1CHSelect
            // 
            this.c1CHSelect.Commands.Add(this.pmSelect);
            this.c1CHSelect.Commands.Add(this.c1CommandMoveIn);
            this.c1CHSelect.Commands.Add(this.c1CommandMoveInAll);
            this.c1CHSelect.Commands.Add(this.pmRemove);
            this.c1CHSelect.Commands.Add(this.c1CommandMoveOut);
            this.c1CHSelect.Commands.Add(this.c1CommandMoveOutAll);
            // 
            // pmRemove
            // 
            this.pmRemove.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiMoveOut,
            this.c1tbiMoveOutAll});
            // 
            // ggData
            // 
            this.ggData.Size = new System.Drawing.Size(555, 225);
            // 
            // ggResultData
            // 
            this.ggResultData.Size = new System.Drawing.Size(555, 208);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.ckAutoAllocate);
            this.pnlButtons.Controls.Add(this.edtQuantity);
            this.pnlButtons.Size = new System.Drawing.Size(555, 41);
            this.pnlButtons.Controls.SetChildIndex(this.edtQuantity, 0);
            this.pnlButtons.Controls.SetChildIndex(this.ckAutoAllocate, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnMoveIn, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnMoveOutAll, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnMoveInAll, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnMoveOut, 0);
            // 
            // pnlSelection
            // 
            this.pnlSelection.Size = new System.Drawing.Size(555, 208);
            // 
            // pnlData
            // 
            this.pnlData.Size = new System.Drawing.Size(555, 225);
            // 
            // ckAutoAllocate
            // 
            this.ckAutoAllocate.AutoSize = true;
            this.ckAutoAllocate.Location = new System.Drawing.Point(394, 13);
            this.ckAutoAllocate.Name = "ckAutoAllocate";
            this.ckAutoAllocate.Size = new System.Drawing.Size(96, 16);
            this.ckAutoAllocate.TabIndex = 8;
            this.ckAutoAllocate.Text = "自动分配数量";
            this.ckAutoAllocate.UseVisualStyleBackColor = true;
            this.ckAutoAllocate.CheckedChanged += new System.EventHandler(this.ckAutoAllocate_CheckedChanged);
            // 
            // edtQuantity
            // 
            this.edtQuantity.Location = new System.Drawing.Point(496, 11);
            this.edtQuantity.Name = "edtQuantity";
            this.edtQuantity.Size = new System.Drawing.Size(56, 21);
            this.edtQuantity.TabIndex = 9;
            // 
            // GEPSAutoAllocCLSelectDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSAutoAllocCLSelectDetailFrame";
            this.Size = new System.Drawing.Size(555, 480);
            this.sccData.EndInit();
            this.sccData.ResumeLayout(false);
            this.alSelectDetail.EndInit();
            this.c1CHSelect.EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.pnlSelection.ResumeLayout(false);
            this.pnlData.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

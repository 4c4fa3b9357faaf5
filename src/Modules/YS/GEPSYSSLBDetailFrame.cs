using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.YS
{
    /// <summary>Budget list page of a bill (预算书列表): each row of tblBillDetail is a budget (YS) of the bill, or
    /// points to one through YSID. acAddYS (and acAdd) adds a new budget of type YSLX, SyncYSModel links it to the
    /// bill, acDeleteYS deletes the current budget, acEditYS/acViewYS open it in the budget module YSModuleCode.</summary>
    public class GEPSYSSLBDetailFrame : GEPSBillGridDetailFrame
    {
        /// <summary>Called after a budget was added or saved (the owner rebuilds on it).</summary>
        public delegate void CallBackHandler();

        public CallBackHandler sghtdjCallBackHandler;

        public GSPAction acAddYS, acDeleteYS, acEditYS, acViewYS, acEditYYS, acViewYYS, acSaveAsYYS;
        public C1Command c1xzys, c1scys, c1bjys, c1ckys, c1bjyys, c1ckyys, c1lcyys;
        public C1CommandLink c1xzysLink, c1scysLink, c1bjysLink, c1ckysLink, c1bjyysLink, c1ckyysLink, c1lcyysLink;
        public C1Command c1NewUser, c1DeleteUser, c1SZMM, c1SZQM, c1XZGW, c1SCGW;
        public Splitter splitter1;

        public GEPSYSSLBDetailFrame()
        {
            YSLX = GEPSModelTypes.YS_LX_ZBYS;
            YSModuleCode = "MODULE.SRYS";
            alModuleDetail.BeginInit();
            acAddYS = NewAction("acAddYS", "新增预算", "not @dsModule.IsPopupModule and @dsModule.CanModuleModify and (@dsBillList<>Null)", (s, e) => OnAdd(), out c1xzys, out c1xzysLink);
            acDeleteYS = NewAction("acDeleteYS", "删除预算", "@dsModule.CanModify and not IsNull(@dsBillDetail)", (s, e) => DoDeleteYS(), out c1scys, out c1scysLink);
            acEditYS = NewAction("acEditYS", "编辑预算", "@dsModule.CanModify and not IsNull(@dsBillDetail)", (s, e) => OpenYS(false), out c1bjys, out c1bjysLink);
            acViewYS = NewAction("acViewYS", "查看预算", "not IsNull(@dsBillDetail)", (s, e) => OpenYS(true), out c1ckys, out c1ckysLink);
            acEditYYS = NewAction("acEditYYS", "编辑原预算", "@dsModule.CanModify and not IsNull(@dsBillDetail)", (s, e) => OpenYS(false), out c1bjyys, out c1bjyysLink);
            acViewYYS = NewAction("acViewYYS", "查看原预算", "not IsNull(@dsBillDetail)", (s, e) => OpenYS(true), out c1ckyys, out c1ckyysLink);
            acSaveAsYYS = NewAction("acSaveAsYYS", "另存为原预算", "@dsModule.CanModify and not IsNull(@dsBillDetail)", (s, e) => DoSaveAsYYS(), out c1lcyys, out c1lcyysLink);
            c1NewUser = new C1Command { Name = "c1NewUser" };
            c1DeleteUser = new C1Command { Name = "c1DeleteUser" };
            c1SZMM = new C1Command { Name = "c1SZMM" };
            c1SZQM = new C1Command { Name = "c1SZQM" };
            c1XZGW = new C1Command { Name = "c1XZGW" };
            c1SCGW = new C1Command { Name = "c1SCGW" };
            splitter1 = new Splitter { Name = "splitter1", Dock = DockStyle.Top, Height = 3 };
            // The page's add adds a budget.
            acAdd.AutoExecuteTarget = false;
            acAdd.Executing += (s, e) => OnAdd();
            tbxDetail.CommandLinks.Clear();
            tbxDetail.CommandLinks.AddRange(new C1CommandLink[] { c1xzysLink, c1scysLink, c1bjysLink, c1ckysLink });
            alModuleDetail.EndInit();
        }

        private GSPAction NewAction(string AName, string AText, string AEnableExpr, EventHandler AHandler, out C1Command ACommand, out C1CommandLink ALink)
        {
            GSPAction LAction = new GSPAction { Name = AName, Owner = this, Text = AText, ToolTipText = AText, EnableExpr = AEnableExpr };
            LAction.Executing += AHandler;
            ACommand = NewCommand(alModuleDetail, c1chModuleDetail, LAction, out ALink);
            return LAction;
        }

        /// <summary>The budgets (YS) are read into the bill's model when its module doesn't load them.</summary>
        protected override void OnBeforeLoadData()
        {
            base.OnBeforeLoadData();
            if (BizModel != null && BizModel.ModelIntf.FindTable("YS") == null)
                Braletor.GEPS.ServiceAgent.GEPSServiceAgent.LoadTable(BizModel.ModelIntf, "YS", null, null);
        }

        /// <summary>The type of the budgets added is the module setting YSLX when there is one.</summary>
        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            YSLX = GetConfigEnumVal("YSLX", YSLX);
        }

        /// <summary>Type (YS.LX) of the budgets added.</summary>
        public int YSLX { get; set; }

        /// <summary>Module that keeps and edits the budgets.</summary>
        public string YSModuleCode { get; set; }

        /// <summary>True when the rows of the page are the budgets themselves (tblBillDetail is YS).</summary>
        private bool RowsAreYS
        {
            get { return string.Equals(tblBillDetail.TableName, "YS", StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>The budget may be added: a bill is there and it may be modified.</summary>
        protected virtual bool CheckCanAdd()
        {
            return CurrentBill != null && !CurrentBill.IsEmpty && CanModify;
        }

        /// <summary>Context of the budget module opened on the current budget.</summary>
        public virtual IGEPSModuleContext GetEditYSModuleContext()
        {
            return ModuleContext;
        }

        /// <summary>ID of the current budget (-1: none).</summary>
        protected virtual int GetCurrentYSID()
        {
            IGSPRecord LRecord = dsBillDetail.CurrentRecord;
            if (LRecord == null)
                return -1;
            if (RowsAreYS)
                return LRecord.ID;
            return LRecord.FindField("YSID") == null || LRecord.GetIsNull("YSID") ? -1 : LRecord.GetAsInteger("YSID");
        }

        /// <summary>The file record (FileInfo) of the current budget, null when none.</summary>
        protected virtual IGSPRecord GetCurrentFileRecord()
        {
            IGSPRecord LRecord = dsBillDetail.CurrentRecord;
            return LRecord == null || !RowsAreYS || LRecord.GetIsNull("FileID") ? null : LRecord.GetMasterRecord("~FileID");
        }

        /// <summary>Adds a budget: CheckCanAdd, then DoAddYS.</summary>
        public override void OnAdd()
        {
            if (CheckCanAdd())
                DoAddYS();
        }

        /// <summary>Creates a budget of type YSLX for the current bill in the bill's model (table YS), links it through
        /// SyncYSModel and stores it: a budget is kept for a stored bill, so the bill is saved first.</summary>
        protected void DoAddYS()
        {
            if (CurrentBill == null || CurrentBill.IsEmpty || BillFrame.HasDataChanged() && !BillFrame.Save(null))
                return;
            IGSPTable LTable = RowsAreYS ? tblBillDetail.TableIntf : BizDB.TableByName("YS");
            IGSPRecord LYS = LTable.NewRecord();
            LYS.SetAsInteger("LX", YSLX);
            if (LYS.FindField("YSOrgID") != null && ModuleContext != null)
                LYS.SetAsInteger("YSOrgID", ModuleContext.OrgID);
            if (RowsAreYS && LYS.FindField("BillID") != null)
                LYS.SetAsInteger("BillID", CurrentBill.ID);
            LTable.Append(LYS);
            // Under a deployed budget module the budget gets its bill (DJ row, numbered as that module numbers its bills), by which that module opens it.
            IGSPRecord LModule = GEPSModuleUtils.FindModuleRecord(YSModuleCode);
            IGSPTable LDJ = BizModel.ModelIntf.FindTable("DJ");
            if (LModule != null && LDJ != null && LYS.FindField("DJID") != null)
            {
                IGSPRecord LBill = LDJ.NewRecord();
                LBill.SetAsString("DJLX", LModule.GetAsString("BizTypeCode"));
                LBill.SetAsString("ModuleCode", YSModuleCode);
                LBill.SetAsString("DJBH", GEPSBillFrame.NewBillNumber(LDJ, LModule.GetAsString("BizTypeCode")));
                LBill.SetAsInteger("BZJGID", ModuleContext.OrgID);
                LBill.SetAsFloat("BZRQ", DateTime.Today.ToOADate());
                LDJ.Append(LBill);
                LYS.SetAsInteger("DJID", LBill.ID);
            }
            LogCommand();
            SyncYSModel(LYS, BizModel.ModelIntf);
            if (RowsAreYS)
                dsBillDetail.CurrentRecord = LYS;
            if (BillFrame.HasDataChanged() && !BillFrame.Save(null))
                return;
            if (sghtdjCallBackHandler != null)
                sghtdjCallBackHandler();
        }

        /// <summary>The budget AYSRecord was made in (or saved into) ASSDJModel; subclasses link it to their row.</summary>
        protected virtual void SyncYSModel(IGSPRecord AYSRecord, IGSPModel ASSDJModel)
        {
        }

        /// <summary>Deletes the current budget and its row.</summary>
        private void DoDeleteYS()
        {
            IGSPRecord LRecord = dsBillDetail.CurrentRecord;
            if (LRecord == null || MsgBox.ConfirmDlgYesNo("确定删除当前预算吗？") != DialogResult.Yes)
                return;
            IGSPRecord LYS = RowsAreYS || LRecord.GetIsNull("YSID") ? null : LRecord.GetMasterRecord("~YSID");
            LRecord.Delete();
            if (LYS != null)
                LYS.Delete();
            LogCommand();
        }

        /// <summary>Keeps a copy of the current budget as an original budget (YS of type ZBYS) of the bill.</summary>
        private void DoSaveAsYYS()
        {
            int LYSID = GetCurrentYSID();
            IGSPTable LTable = BizDB.TableByName("YS");
            IGSPRecord LSource = LYSID < 0 ? null : LTable.FindByID(LYSID);
            if (LSource == null)
                return;
            IGSPRecord LCopy = LTable.NewRecord();
            foreach (IGSPField LField in LSource.GetFields())
                if (!string.Equals(LField.FieldName, LTable.TableSchema.PrimaryKey, StringComparison.OrdinalIgnoreCase))
                    LCopy.SetValue(LField.FieldName, LField.AsVariant);
            LCopy.SetAsInteger("LX", GEPSModelTypes.YS_LX_ZBYS);
            LTable.Append(LCopy);
            LogCommand();
        }

        /// <summary>Opens the current budget's bill in the budget module YSModuleCode (saving the bill first when it
        /// has changes); the callback runs when it closes.</summary>
        private void OpenYS(bool AReadOnly)
        {
            int LYSID = GetCurrentYSID();
            IGSPRecord LYS = LYSID < 0 ? null : BizDB.TableByName("YS").FindByID(LYSID);
            if (LYS == null || !AReadOnly && BillFrame.HasDataChanged() && !BillFrame.Save(null))
                return;
            if (LYS.FindField("DJID") == null || LYS.GetIsNull("DJID") || GEPSModuleUtils.FindModuleRecord(YSModuleCode) == null)
            {
                MsgBox.PromptDlg("预算没有可打开的预算单据（" + YSModuleCode + "）");
                return;
            }
            GEPSModuleUtils.BrowseBill(YSModuleCode, new[] { LYS.GetAsInteger("DJID") }, GetEditYSModuleContext(), null, YSModuleCode, true, AReadOnly,
                AAfterClosed: (s, e) => { if (sghtdjCallBackHandler != null) sghtdjCallBackHandler(); });
        }
    }
}

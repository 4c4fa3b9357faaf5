using System;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.YS.TJ.Common
{
    /// <summary>A statistics bill over a contract (output, settlement, pre-settlement statistics of the YS tables):
    /// a new bill asks for its contract (contracts of type GetHTDJLX) and its period (year and month, or the date
    /// GetTJRQFieldName names), checks them (ValidateNewBillParam) and copies them into the bill by
    /// GetNewYSTJMappingFields ("Target=Source;..."; source fields HTMasterID, NF, YF, TJRQ).</summary>
    public class GEPSYSTJFrame : GEPSBillFrame
    {
        private IGSPRecord FNewBillParam;

        /// <summary>Period of the current bill (GetTJZQ).</summary>
        public double TJZQ
        {
            get { return GetTJZQ(); }
        }

        /// <summary>Bill type of the contracts the statistics are made for.</summary>
        protected virtual string GetHTDJLX()
        {
            return "";
        }

        /// <summary>Settlement flag the contracts must have ("True"/"False"; "" any).</summary>
        protected virtual string GetHTJSBZ()
        {
            return "";
        }

        /// <summary>How the new bill takes the chosen values: "Target=Source" or "Field" items, ';'-separated.</summary>
        protected virtual string GetNewYSTJMappingFields()
        {
            return "NF;YF";
        }

        /// <summary>Caption of the statistics date (empty: the period is a year and month).</summary>
        protected virtual string GetTJRQFieldName()
        {
            return "";
        }

        /// <summary>Period of the current bill: NF * 100 + YF (0 without a bill).</summary>
        protected virtual double GetTJZQ()
        {
            IGSPRecord LRecord = CurrentBill.DataRecord;
            if (LRecord == null || LRecord.FindField("NF") == null || LRecord.FindField("YF") == null)
                return 0;
            return LRecord.GetAsInteger("NF") * 100 + LRecord.GetAsInteger("YF");
        }

        /// <summary>Checks the chosen contract and period (GEPSException refuses them).</summary>
        protected virtual bool ValidateNewBillParam(IGSPRecord AParamRecord)
        {
            return true;
        }

        protected override void OnDefineReport(GEPSReportDefine AReportDefine)
        {
            OnDefineYSReport(AReportDefine);
        }

        /// <summary>Adds the statistics bill's own parts to the report.</summary>
        protected virtual void OnDefineYSReport(GEPSReportDefine AReportDefine)
        {
        }

        /// <summary>A new statistics bill for the contract and period in AParamRecord (fields HTMasterID, NF, YF, TJRQ)
        /// without asking; null when refused.</summary>
        public IGSPRecord NewYSTJBill(IGSPRecord AParamRecord)
        {
            FNewBillParam = AParamRecord;
            try
            {
                return NewBill();
            }
            finally
            {
                FNewBillParam = null;
            }
        }

        /// <summary>A record for the new bill's contract and period, this month by default.</summary>
        public IGSPRecord CreateNewBillParam()
        {
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            LModel.AllowLogCommand = false;
            Server.ServerTable LRows = new Server.ServerTable("YSTJParam") { Key = "ID" };
            LRows.Fields.Add(new Server.ServerField("ID", "int"));
            LRows.Fields.Add(new Server.ServerField("HTMasterID", "int") { Caption = "合同" });
            LRows.Fields.Add(new Server.ServerField("NF", "int") { Caption = "年份" });
            LRows.Fields.Add(new Server.ServerField("YF", "int") { Caption = "月份" });
            LRows.Fields.Add(new Server.ServerField("TJRQ", "date") { Caption = GetTJRQFieldName() });
            IGSPTable LTable = GSPEngine.Instance().CreateTempTable("YSTJParam", LModel, GEPSServiceAgent.CreateTableSchema("YSTJParam", LRows));
            LTable.Mode = TGSPMode.Normal;
            IGSPRecord LRecord = LTable.NewRecord();
            DateTime LToday = GEPSServiceAgent.ServerDateTime.Date;
            LRecord.SetAsInteger("NF", LToday.Year);
            LRecord.SetAsInteger("YF", LToday.Month);
            LRecord.SetAsFloat("TJRQ", LToday.ToOADate());
            LTable.Append(LRecord);
            return LRecord;
        }

        /// <summary>The contracts a statistics bill can be made for: the bills of type GetHTDJLX (rows of the main table of the
        /// contract module of that type, whose ID the new bill takes as HTMasterID; HT rows when no module has it) of the module's
        /// organisation, changes left out.</summary>
        public IGSPRecordList GetContracts()
        {
            IGSPRecord LModule = string.IsNullOrEmpty(GetHTDJLX()) ? null : FrameworkAuthorization.GetCurrentSession().ModuleDeployTable.Locate("BizTypeCode", GetHTDJLX());
            string LName = LModule == null || LModule.GetIsNull("MainTable") ? "HT" : LModule.GetAsString("MainTable");
            IGSPTable LHT = BizModel.ModelIntf.FindTable(LName) ?? GEPSServiceAgent.LoadTable(BizModel.ModelIntf, LName, null, null);
            string LFilter = GEPSUtils.MergeAndStr(string.IsNullOrEmpty(GetHTDJLX()) ? "" : "~DJID.DJLX = '" + GetHTDJLX().Replace("'", "''") + "'",
                "~DJID.BZJGID = " + ModuleContext.OrgID);
            if (!string.IsNullOrEmpty(GetHTJSBZ()) && LHT.TableSchema.FieldSchemas.Find("JSBZ") != null)
                LFilter = GEPSUtils.MergeAndStr(LFilter, "JSBZ = " + GetHTJSBZ());
            if (LHT.TableSchema.FieldSchemas.Find("PID") != null)  // a contract, not its changes (GEPSHTFrame's 新增变更: PID the source)
                LFilter = GEPSUtils.MergeAndStr(LFilter, "PID is null");
            return LHT.CreateRecordList(LFilter);
        }

        /// <summary>Asks the contract and period of a new bill; null when cancelled.</summary>
        protected virtual IGSPRecord AskNewBillParam()
        {
            IGSPRecord LParam = CreateNewBillParam();
            using (Form LForm = new Form { Text = "新增统计单", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false, MaximizeBox = false, ClientSize = new Size(320, 150) })
            {
                ComboBox LContracts = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 12), Width = 210 };
                IGSPRecordList LList = GetContracts();
                for (int i = 0; i < LList.Count; i++)
                    LContracts.Items.Add(new ContractItem(LList[i]));
                if (LContracts.Items.Count > 0)
                    LContracts.SelectedIndex = 0;
                bool LByDate = !string.IsNullOrEmpty(GetTJRQFieldName());
                NumericUpDown LYear = new NumericUpDown { Minimum = 1900, Maximum = 2999, Value = LParam.GetAsInteger("NF"), Location = new Point(90, 44), Width = 80, Visible = !LByDate };
                NumericUpDown LMonth = new NumericUpDown { Minimum = 1, Maximum = 12, Value = LParam.GetAsInteger("YF"), Location = new Point(220, 44), Width = 80, Visible = !LByDate };
                DateTimePicker LDate = new DateTimePicker { Value = DateTime.FromOADate(LParam.GetAsFloat("TJRQ")), Location = new Point(90, 44), Width = 210, Visible = LByDate };
                Button LOK = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(144, 110) };
                Button LCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(228, 110) };
                LForm.Controls.AddRange(new Control[] { new Label { Text = "合同", Location = new Point(12, 15), AutoSize = true }, LContracts,
                    new Label { Text = LByDate ? GetTJRQFieldName() : "年份/月份", Location = new Point(12, 47), AutoSize = true }, LYear, LMonth, LDate, LOK, LCancel });
                LForm.AcceptButton = LOK;
                LForm.CancelButton = LCancel;
                if (LForm.ShowDialog(this) != DialogResult.OK || LContracts.SelectedItem == null)
                    return null;
                LParam.SetAsInteger("HTMasterID", ((ContractItem)LContracts.SelectedItem).Record.ID);
                LParam.SetAsInteger("NF", LByDate ? LDate.Value.Year : (int)LYear.Value);
                LParam.SetAsInteger("YF", LByDate ? LDate.Value.Month : (int)LMonth.Value);
                LParam.SetAsFloat("TJRQ", LDate.Value.Date.ToOADate());
            }
            return LParam;
        }

        private class ContractItem
        {
            public readonly IGSPRecord Record;

            public ContractItem(IGSPRecord ARecord)
            {
                Record = ARecord;
            }

            public override string ToString()
            {
                IGSPField LNumber = Record.FindField("HTBH") ?? Record.FindField("MC");
                if (LNumber == null && Record.FindField("HTID") != null && !Record.GetIsNull("HTID"))
                    return Record.EvalExpr("~HTID.MC").AsString;  // a subcontract (FB_HT) by its contract's name, as its screen lists it
                return LNumber != null && !LNumber.IsNull ? LNumber.AsString : Convert.ToString(Record.EvalExpr("~DJID.DJBH").AsString);
            }
        }

        /// <summary>A new bill (not a replayed one) takes the chosen contract and period; refused when none is chosen
        /// or the choice fails ValidateNewBillParam.</summary>
        protected override void OnBeforeInsertBill(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            if (!ACanInsert || ARecord.Table.Model.DoCommandMode != TGSPDoCommandMode.None)
            {
                base.OnBeforeInsertBill(AIndex, ARecord, ref ACanInsert);
                return;
            }
            IGSPRecord LParam = FNewBillParam ?? AskNewBillParam();
            try
            {
                ACanInsert = LParam != null && ValidateNewBillParam(LParam);
            }
            catch (GEPSException e)
            {
                MsgBox.ErrorDlg(e.Message);
                ACanInsert = false;
            }
            if (!ACanInsert)
                return;
            base.OnBeforeInsertBill(AIndex, ARecord, ref ACanInsert);
            foreach (string LItem in GetNewYSTJMappingFields().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] LParts = LItem.Split('=');
                string LTarget = LParts[0].Trim();
                string LSource = (LParts.Length > 1 ? LParts[1] : LParts[0]).Trim();
                if (ARecord.FindField(LTarget) != null && LParam.FindField(LSource) != null && !LParam.GetIsNull(LSource))
                    ARecord.SetValue(LTarget, LParam.GetValue(LSource));
            }
        }

        protected override void BuildModuleState()
        {
            base.BuildModuleState();
            AddModuleStateField("HTDJLX", GetHTDJLX(), TGSPDataType.dtString);
        }
    }
}

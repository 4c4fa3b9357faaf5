/*
 * Bill detail frame that changes which selection action the shared c1CommandSelect toolbar command
 * runs, based on a type number passed in through OnChangeJXLX. It also blocks adding detail rows
 * while the loaded bill lacks JCRQ or GYSID. The type number is kept in aJxlx so the grid's
 * begin-bind handler can later pick a field editor from it. A before-insert trigger is attached to
 * tblBillDetail after each data load and detached on deactivation, and both calls use one cached
 * delegate.
 */
using System;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.WinForm;
namespace Braletor.GEPS.Business.Modules.JXJCD
{
    [GEPSTypeRegister(GEPSType.BillDetail, Key = "TGEPSJXJCDDetailFrame", DisplayName = "进场验收单明细")]
    public partial class GEPSJXJCDDetailFrame : Braletor.GEPS.Business.Modules.Common.GEPSBillJXDetailFrame
    {
        /// <summary>
        /// Shown by OnBeforeInsertDetail whenever it refuses an insert.
        /// </summary>
        public const String SNoInsertDetailRight = "增加机械前请先为单据填写供应商和进场日期!";
        /// <summary>
        /// Holds the last value passed to OnChangeJXLX; ggBillDetail_BeginBindEvents only acts when
        /// it is 5, and it starts at 0, so no editor is bound before the first call.
        /// </summary>
        private Int32 aJxlx;
        public GEPSJXJCDDetailFrame()
        {
                    InitializeComponent();
        }
        
        /// <summary>
        /// Blanks the text of every toolbar link first, then rebinds c1CommandSelect: 1 or 2 to
        /// acSelect with a fixed caption, 3 to acSelectTJJX, 4 to acSelectZDJX. Any other value,
        /// such as 5, keeps the previous binding but is still stored in aJxlx.
        /// </summary>
        public void OnChangeJXLX(Int32 AJCLX)
        {
            this.aJxlx = AJCLX;
            ClearCammandLinkText();
            if (AJCLX == 1 || AJCLX == 2)
            {
                
                this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
                this.acSelect.Text = "选择合同机械设备";
            }
            if (AJCLX == 3)//调剂机械
            {
                this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelectTJJX);
            }
            if (AJCLX == 4)//字典机械
            {
                this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelectZDJX);
            }
        }
        protected override void ggBillDetail_BeginBindEvents(object sender, EventArgs e)
        {
            this.alModuleDetail.GetAction(this.c1CommandSelect);
            // For type 5 the editor bound to directInputFieldsJX depends on the bill header: a
            // nonzero GZHTID wins, otherwise a nonzero GYSID, otherwise the third editor. For
            // other types no editor is bound here.
            if (this.aJxlx == 5)
            {
                if (this.CurrentBill.DataRecord.GetAsInteger("GZHTID") != 0)//甲方根据合同选
                {
                    this.BindFieldEditor(directInputFieldsJX, "edtrSelectJXGZSQandGZHT");
                }
                else
                {
                    if (this.CurrentBill.DataRecord.GetAsInteger("GYSID") != 0)
                    {
                        this.BindFieldEditor(directInputFieldsJX, "edtrSelectJXGZSQ");
                    }
                    else
                    {
                        this.BindFieldEditor(directInputFieldsJX, "edtrSelectZDJX_GZ");
                    }
                }
            }
            
        }
        #region 在没有设备到场验收单据头表的进场日期和供应商ID的情况下不允许增加机械
        /// <summary>
        /// True only for a loaded bill that is missing JCRQ or GYSID; an empty bill returns false,
        /// so the insert guard lets it through.
        /// </summary>
        private Boolean IsNull()
        {
            return !this.CurrentBill.IsEmpty && (this.CurrentBill.DataRecord.GetIsNull("JCRQ") || this.CurrentBill.DataRecord.GetIsNull("GYSID"));
        }
        
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The delegate is created once and reused so that OnDeactive detaches the same
            // instance that was attached here.
            if (_beforeInsertDetail == null)
            {
                _beforeInsertDetail = new TGSPBeforeInsertRecordHandler(OnBeforeInsertDetail);
            }
            ClearCammandLinkText();
            TriggerInstaller.AttachBeforeInsertRecordTrigger(tblBillDetail, _beforeInsertDetail, true, true);
        }

        /// <summary>
        /// Walks every detail of the owning module, not only this frame, and clears the text of
        /// each command link on its toolbar. The explicit casts assume each toolbar is a
        /// GEPSToolbarExtend whose component is a C1ToolBar; any other type throws an
        /// InvalidCastException.
        /// </summary>
        private void ClearCammandLinkText()
        {
            for (Int32 i = 0; i < this.Module.ModuleDetails.Count; i++)
            {
                if (this.Module.ModuleDetails[i] != null && this.Module.ModuleDetails[i].Toolbar != null)
                {
                    IGEPSToolbar _toolbar = (GEPSToolbarExtend)this.Module.ModuleDetails[i].Toolbar;
                    if (_toolbar != null)
                    {
                        Object _com = ((GEPSToolbarExtend)this.Module.ModuleDetails[i].Toolbar).Component();
                        if (_com != null)
                        {
                            foreach (C1.Win.C1Command.C1CommandLink _link in ((C1.Win.C1Command.C1ToolBar)_com).CommandLinks)
                            {
                                _link.Text = String.Empty;
                            }
                        }
                    }
                }
            }
        }

        protected override void OnDeactive()
        {
            TriggerInstaller.DetachBeforeInsertRecordTrigger(tblBillDetail, _beforeInsertDetail, true);
            base.OnDeactive();
        }
        private TGSPBeforeInsertRecordHandler _beforeInsertDetail;

        /// <summary>
        /// Vetoes the insert through CanInsert and tells the user why; when IsNull is false it
        /// leaves CanInsert untouched.
        /// </summary>
        private void OnBeforeInsertDetail(Int32 index, IGSPRecord ARecord, ref Boolean CanInsert)
        {
            if (IsNull())
            {
                CanInsert = false;
                MsgBox.PromptDlg(SNoInsertDetailRight);
            }
        }
        #endregion

    }
}

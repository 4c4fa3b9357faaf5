/*
 * Lets the user pick one RY record that has the same SFZH as an existing RY record but a different
 * ID, and replaces that existing record with a copy of the picked one and its RY_ZS detail rows.
 * Execute builds the editor, activates it, and reads FResult afterwards. CreateFrame supplies the
 * check box popup frame. OnOK and OnSaveData read the frame's candidate and checked records,
 * delete the RY record identified by FRYID, and append the copies. FResult is set only when that
 * replacement runs, and Execute reports success only in that case.
 */
using Braletor.GEPS.Business.Editors.ZYRY;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using System;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister(GEPSType.EDITOR_FORM, Key = "TGEPSZYRYSingleSelectEditor", DisplayName = "自有人员编辑器基类")]
    class GEPSZYRYSingleSelectEditor : GEPSModifyEditor
    {
        private string FSFZH;
        private int FRYID;

        private IGSPRecord FResult;

        public GEPSZYRYSingleSelectEditor():base()
        {
        }

        public GEPSZYRYSingleSelectEditor(IGEPSModule AModule, IGEPSEditorHost AEditorHost, string ASFZH, int ARYID)
        {
            this.Module = AModule;
            this.EditorHost = AEditorHost;
            this.FSFZH = ASFZH;
            this.FRYID = ARYID;
        }

        public static bool Execute(IGEPSModule AModule, IGEPSEditorHost AEditorHost, string ASFZH, int ARYID, ref IGSPRecord AResult)
        {
            bool execute = false;
            using (GEPSZYRYSingleSelectEditor editor = new GEPSZYRYSingleSelectEditor(AModule, AEditorHost, ASFZH, ARYID))
            {
                editor.Activate();
                // FResult stays null when there were no candidates or when the base save path ran,
                // so Execute returns false in those cases.
                execute = (editor.FResult != null);
                AResult = editor.FResult;
            }
            return execute;
        }

        ///保存数据
        protected override void OnSaveData()
        {
            // With no candidate rows the method returns before anything is changed, which leaves
            // FResult null.
            if (((GEPSZYRYSingleSelectPopupFrame)this.Frame).GetSourceRecords().Count == 0)
            {
                return;
            }
            // Without a ModifyViewEditor the base save runs instead and FResult is not set.
            if (this.ModifyViewEditor == null)
            {
                base.OnSaveData();
                return;
            }
            //如果是在自有人员的编辑器中，则不是将RY_ID的值修改，而是直接修改RY中的记录数据
            IGSPRecordList ASelectedRecords = ((GEPSZYRYSingleSelectPopupFrame)this.Frame).GetSelectedRecords();
            // Both tables are looked up by name in the editor's EditModel, so the copies are
            // appended to that model and not to the source records.
            IGSPTable TableRY = EditModel.TableByName("RY", "");
            IGSPTable TableRY_ZS = EditModel.TableByName("RY_ZS", "");

            //删除原有记录
            TableRY.FindByID(this.FRYID).Delete();
            //新增
            IGSPRecord rec = TableRY.NewRecord();
            // Only the first checked record is used; the frame keeps at most one row checked.
            GEPSClientUtils.UpdateRecord(ASelectedRecords[0], rec);
            TableRY.Append(rec);
            this.FResult = rec;

            //复制职位信息 
            IGSPRecordList ZSRecords = ASelectedRecords[0].GetDetailRecords("RY_ZS", "", false);
            for (int i = 0; i < ZSRecords.Count; i++)
            {
                IGSPRecord recZS = TableRY_ZS.NewRecord();
                GEPSClientUtils.UpdateRecord(ZSRecords[i], recZS);
                // The copied RYID is overwritten with the new record's ID so that each detail row
                // belongs to the replacement record and not to the source one.
                recZS.SetAsInteger("RYID", rec.ID);
                TableRY_ZS.Append(recZS);
            }

            this.Module.LogCommand();
        }

        protected override void OnOK()
        {
            // OnOK only saves and does not call base.OnOK.
            this.OnSaveData();
        }

        /// <summary>
        /// 创建编辑器界面
        /// </summary>
        /// <returns></returns>
        protected override GSPUserControl CreateFrame()
        {
            // "Selected" is the name of the check field the frame toggles on each row.
            return new GEPSZYRYSingleSelectPopupFrame(null, this, "Selected", FSFZH,FRYID);
        }

        protected override bool OnShowEditorForm(GEPSEditorStyle AStyle)
        {
            // With zero or one candidate the result is true and base.OnShowEditorForm is never
            // called because of short-circuiting; with three candidates the result comes from the
            // base call.
            bool result = ((GEPSZYRYSingleSelectPopupFrame)this.Frame).GetSourceRecords().Count <= 1;
            result = result || base.OnShowEditorForm(AStyle);
            return result;
        }

        public IGSPRecord ResultRecord
        {
            get
            {
                return this.FResult;
            }
        }

        /// <summary>
        /// 身份证号
        /// </summary>
        public string SFZH { get { return FSFZH; } set { FSFZH = value; } }

        /// <summary>
        /// ID of the RY record that will be deleted, which the frame also excludes from the
        /// candidates.
        /// </summary>
        public int RYID { get { return FRYID; } set { FRYID = value; } }
    }
}

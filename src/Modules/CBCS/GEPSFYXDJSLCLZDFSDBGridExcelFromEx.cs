/*
 * Extends the grid's Excel import so that each imported fee-item row is linked to an
 * organisation's material and material-category dictionaries. The constructor stores the module
 * and loads the dictionary tables, filtered by the module's OrgID, next to the same-named tables
 * of the grid's own model. After each record is imported, MatchCLOrCLLB reads the code, name and
 * spec cells of that sheet row and looks them up in the dictionaries. It copies any match into the
 * grid's model and writes its CLID or CLLBID onto the imported record. Column positions are looked
 * up by title and cached in fields.
 */
using System;
using C1.Win.C1Command;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Helpers;
using C1.C1Excel;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Business.Modules.YS;

namespace Braletor.GEPS.Business.Modules.CBCS
{
    public class GEPSFYXDJSLCLZDFSDBGridExcelFromEx : GEPSFYXDJSLCLZDFSDBGridExcelFrom
    {
        private IGEPSModule _module = null;
        /// <summary>
        /// 材料知识库CL_CLZD表
        /// </summary>
        private IGSPTable FtblCLZD = null;
        /// <summary>
        /// 材料类别知识库CL_CLLBZD表
        /// </summary>
        private IGSPTable FtblCLLBZD = null;
        /// <summary>
        /// 知识库CL_CLZD表
        /// </summary>
        private IGSPTable FtblModuleCLZD = null;
        /// <summary>
        /// 知识库CL_CLLBZD表
        /// </summary>
        private IGSPTable FtblModuleCLLBZD = null;

        //分类/材料编码
        int FCLBMIndex = -1;
        //分类/材料名称
        int FCLMCIndex = -1;
        //规格型号
        int FCLGGXHIndex = -1;

        public GEPSFYXDJSLCLZDFSDBGridExcelFromEx(GSPDBGrid AGird, IGEPSModule module)
            : base(AGird)
        {
            _module = module;
            // Initialize reads OrgID through _module, so the module must be assigned before this
            // call.
            Initialize();
        }

        protected void Initialize()
        {
            GEPSSubModel qm = new GEPSSubModel();
            qm.PersistentValue = "MODULE.ImportExcelCheckCL";
            GEPSDBUtils.AddIntegerFilterParameter(qm, "OrgID", _module.ModuleContext.OrgID,true);
            // The sub model is activated only if it is not already active, so the OrgID filter is
            // in place before the tables are read.
            if (!qm.Actived)
            {
                qm.Active();
            }

            FtblCLZD = qm.TableByName("CL_CLZD", "");
            FtblCLLBZD = qm.TableByName("CL_CLLBZD", "");

            // These are the grid data source's own tables, so matched dictionary records are added
            // to the data the grid works with.
            IGSPModel ym = FGrid.DataSource.ModelIntf;
            FtblModuleCLZD = ym.TableByName("CL_CLZD", "");
            FtblModuleCLLBZD = ym.TableByName("CL_CLLBZD", "");
        }

        /// <summary>
        /// 匹配内置的材料分类/材料名称/规格型号
        /// </summary>
        /// <param name="curExcelRow"></param>
        /// <param name="importRecord"></param>
        private void MatchCLOrCLLB(int curExcelRow, IGSPRecord importRecord)
        {
            // Matching is skipped when either dictionary table is null and for sheet row 0.
            if (FtblCLZD == null || FtblCLLBZD == null || curExcelRow == 0)
            {
                return;
            }

            //分类/材料编码
            FCLBMIndex = FCLBMIndex == -1 ? base.GetTitleCol("分类/材料编码") : FCLBMIndex;
            //分类/材料名称
            FCLMCIndex = FCLMCIndex == -1 ? base.GetTitleCol("分类/材料名称") : FCLMCIndex;
            //规格型号
            FCLGGXHIndex = FCLGGXHIndex == -1 ? base.GetTitleCol("规格型号") : FCLGGXHIndex;

            #region 匹配CLZD
            // A missing title column gives an empty string, and that empty string is still used as
            // a lookup key. A cached index that is still -1 is looked up again on the next row.
            string bm = FCLBMIndex==-1 ? string.Empty : Convert.ToString(FSheet[curExcelRow, FCLBMIndex].Value);
            string mc = FCLMCIndex == -1 ? string.Empty : Convert.ToString(FSheet[curExcelRow, FCLMCIndex].Value);
            string ggxh = FCLGGXHIndex==-1 ? string.Empty : Convert.ToString(FSheet[curExcelRow, FCLGGXHIndex].Value);
            // A material is matched on spec and name together; the code cell plays no part here.
            IGSPRecord rdCLZD = FtblCLZD.Locate("GGXH; MC", (object)new object[] { ggxh, mc });
            if (rdCLZD != null)
            {
                // The record is copied only when its ID is absent, so repeated rows naming the
                // same material add it once. CLID is set on the imported record either way.
                if (FtblModuleCLZD.FindByID(rdCLZD.ID) == null)//如果当前记录不存在
                {
                    GEPSClientUtils.CopyRecord(rdCLZD, FtblModuleCLZD, "!CLID;BM;MC;GGXH;CZ;JLDW", (GEPSNewRecordFunc)null);
                }
                importRecord.SetAsInteger("CLID", rdCLZD.GetAsInteger("CLID"));
            }
            #endregion
            #region 匹配CLLB
            // A category is matched on code and name; the spec cell plays no part here.
            IGSPRecord rdCLLBZD = FtblCLLBZD.Locate("BM; MC", (object)new object[] { bm, mc });
            if (rdCLLBZD != null)
            {
                // The category is synced into the grid model's category table with the listed
                // fields, which include the parent id CLLBPID.
                RecurSyncRecord(rdCLLBZD, FtblModuleCLLBZD, "!CLLBID;CLLBPID;BM;MC");
                importRecord.SetAsInteger("CLLBID", rdCLLBZD.GetAsInteger("CLLBID"));
            }
            #endregion
        }

        protected override void OnAfterImportRecordFromExcel(bool isFYX, int curExcelRow, IGSPRecord importRecord)
        {
            // Base import handling runs first; dictionary matching then applies only to rows
            // flagged isFYX.
            base.OnAfterImportRecordFromExcel(isFYX, curExcelRow, importRecord);
            if (isFYX)
            {
                MatchCLOrCLLB(curExcelRow, importRecord);
            }
        }
    }
}

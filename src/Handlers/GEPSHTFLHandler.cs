/*
 * After a module's data loads, brings the contract categories in ZY_HTFL into line with the module
 * list. Each category is linked through its HTFLSXID to a ZY_HTFLSX attribute record, whose
 * BizTypeID is matched against each module record. A hidden module deletes both the category and
 * its attribute record. A visible module whose name differs from the category's name renames the
 * attribute record, and renames the category only when it still carried the attribute record's old
 * name. Changes are then logged and saved. Match selects this handler only for module code
 * MODULE.HTFL.
 */
using System;
using Braletor.GEPS.ClientFramework.Handlers;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.Common;

namespace Braletor.GEPS.Business.Handlers
{
    [GEPSTypeRegister(GEPSType.GEPSBiz, Order = 0)]
    public class GEPSHTFLHandler:GEPSModuleHandler
    {
        
        /// <summary>
        /// Removed from module names before they are compared with category names, so a module
        /// named "合同登记" compares as "合同".
        /// </summary>
        const string FHTHeader = "登记";

        public GEPSHTFLHandler(IGEPSModule AModule) : base(AModule)
        { }

        public override void DoAfterLoadData()
        {
            base.DoAfterLoadData();
            IGSPTable ZY_HTFL = (this.Module as IGEPSFrame).BizModel.TableByName("ZY_HTFL");
            IGSPTable HTFLSX = (this.Module as IGEPSFrame).BizModel.TableByName("ZY_HTFLSX");
            IGSPRecordList moduleRecordList = (this.Module as IGEPSFrame).BizModel.TableByName("Module").CreateRecordList();
            IGSPRecordList recordList = (ZY_HTFL).CreateRecordList();
            
            for (int i = 0; i < recordList.Count; i++)
            {
                for (int j = 0; j < moduleRecordList.Count; j++)
                {

                    // Computed for every module record, but used only in the rename branch.
                    string moduleName = moduleRecordList[j].GetAsString("Name").Replace(FHTHeader, "");

                    // A hidden module whose BizTypeID equals the category's attribute BizTypeID
                    // means the category must go.
                    if (moduleRecordList[j].GetAsBoolean("Visible") == false &&
                        recordList[i].EvalExpr("~HTFLSXID.BizTypeID").AsInteger == moduleRecordList[j].GetAsInteger("BizTypeID"))
                    {
                        //当模块可见性取消时，页面上也应该将该模块关联的合同分类删掉
                        IGSPRecord sxRecord =
                            HTFLSX.Locate("HTFLSXID", recordList[i].GetAsInteger("HTFLSXID"));
                        // With no attribute record, the category is left untouched and no further
                        // module records are checked for it.
                        if (sxRecord == null)
                        {
                            break;
                        }
                        else
                        {
                            // Both records are deleted, and the break stops the search after the
                            // first matching module.
                            recordList[i].Delete();
                            sxRecord.Delete();
                            break;
                        }
                    }
                    else if (recordList[i].EvalExpr("~HTFLSXID.BizTypeID").AsInteger == moduleRecordList[j].GetAsInteger("BizTypeID") &&
                        moduleRecordList[j].GetAsBoolean("Visible") && GrandStrUtils.SameText(recordList[i].GetAsString("MC"), moduleName, true) == false)
                    {
                        //当合同子模块分类名称发生改变时，对应的合同分类也要发生改变
                        IGSPRecord sxRecord = HTFLSX.Locate("HTFLSXID", recordList[i].GetAsInteger("HTFLSXID"));
                        if (sxRecord == null)
                        {
                            break;
                        }
                        else
                        {
                            // The old name is kept so the next check can tell whether the
                            // category's name was edited by hand.
                            string moduleClassNameValue = sxRecord.GetAsString("MC");
                            // The attribute record gets the module's full Name, without the text
                            // in FHTHeader removed.
                            sxRecord.SetAsString("MC", moduleRecordList[j].GetAsString("Name"));
                            // If the category's name had already differed from the attribute's old
                            // name, it was changed by hand, so only the attribute record is
                            // renamed.
                            if (GrandStrUtils.SameText(moduleClassNameValue, recordList[i].GetAsString("MC"), true) == false)
                            {
                                //防止业务组手动修改模块分类名称
                                break;
                            }
                            else
                            {
                                // Example: with both records named "A" and the module renamed to
                                // "B", both records become "B".
                                recordList[i].SetAsString("MC", moduleRecordList[j].GetAsString("Name"));
                                break;
                            }
                        }
                        
                    }
                }
            }
            (this.Module as IGEPSFrame).BizModel.LogCommand();
            Module.Save();
        }

        public override bool Match(IGEPSModule AModule)
        {
            // The comparison ignores case.
            return GrandStrUtils.SameText((AModule as IGEPSFrame).ModuleCode, "MODULE.HTFL", true);
        }
    }
}

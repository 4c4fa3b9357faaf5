/*
 * Shows a modal dialog where the user filters a resource list and picks one row, then moves the
 * caller's list and master data sources to the records whose primary keys match that row. Execute
 * builds the form, copies the module's config path onto its models and grids, and points the
 * result table at the master's table. It then chooses either a per-module sub-model fed by filter
 * parameters or the module's business model, and shows the dialog. The query action turns the
 * filter record's fields into a filter expression on the result data source. OK, double-click and
 * cancel only set DialogResult; the repositioning runs in Execute after ShowDialog returns.
 */
using System;
using System.Windows.Forms;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Data;
using Braletor.GEPS.Controls;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Modules.Common
{
    public partial class GEPSLocateResourceForm : GEPSSubForm
    {
        public GEPSLocateResourceForm()
            : base()
        {
            InitializeComponent();
            // The filter grid's first data source item is pointed at dsFilter, the source that the
            // @dsFilter parameter expressions in SetFilterParamter name.
            FilterFrame.FilterRecordGrid.PersistentValue = "LocateFilter.LEF";
            DataSourceItem sourceItem = FilterFrame.FilterRecordGrid.DataSourceList[0];
            sourceItem.DataSource = dsFilter;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Runs after base initialization; acOk's enable expression depends on dsDataLocalCL
            // having a current record.
            alActions.Active();
        }

        #region 保存资源结果

        private void acOk_Executing(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form; Execute then does the locating.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

    
        #region	属性

        /// <summary>
        /// Put in front of string field names only. With prefix "T." and field MC, the query builds
        /// Pos('x', T.MC); integer and row fields get no prefix.
        /// </summary>
        private string FPrefixFilter;

        /// <summary>
        /// Everything is configured before any Active call, and the result table takes its name
        /// from ADataMaster's first view provider.
        /// </summary>
        public static void Execute(IGEPSModule AModule, GEPSDataSource ADataList, GEPSDataSource ADataMaster,
            string APrefixFilter, string AModuleCode)
        {
            using (GEPSLocateResourceForm instance = new GEPSLocateResourceForm())
            {
                instance.Module = AModule;
                instance.FPrefixFilter = APrefixFilter;
                instance.mdlFilter.ConfigPath = AModule.ConfigPath;
                instance.FilterFrame.FilterRecordGrid.ConfigPath = AModule.ConfigPath;
                instance.ggDataResource.ConfigPath = AModule.ConfigPath;
                instance.tblLocalTableCL.TableName =
                    ADataMaster.ViewProviders[0].TableName;
                instance.FilterFrame.FilterRecordGrid.Active = true;
                // Parameters are added before smLocalCL.Active(), with IsInit starting at 1 and
                // the module code also naming the persisted file.
                if (!string.IsNullOrEmpty(AModuleCode))
                {
                    instance.dbLocalCL.Model = instance.smLocalCL;
                    instance.smLocalCL.ModuleCode = AModuleCode;
                    instance.smLocalCL.PersistentValue = String.Format("{0}.FocusCL", AModuleCode);
                    instance.SetFilterParamter(AModuleCode);
                    instance.smLocalCL.Active();
                }
                else
                {
                    // Without a module code no filter parameters are registered, so a query only
                    // changes the view filter.
                    instance.dbLocalCL.Model = AModule.BizModel;
                }

                // The frame's edit model proxy shares mdlFilter's model interface, and mdlFilter
                // is activated only after that link is made.
                GSPModelProxy modelProxy = (GSPModelProxy) instance.FilterFrame.EditModel;
                modelProxy.ModelIntf = instance.mdlFilter.ModelIntf;
                instance.mdlFilter.Active();
                instance.FilterFrame.TblBasicFilter.Active();
                instance.ggDataResource.Active = true;
                // The list and the master are located separately, each by its own table's primary
                // key name, read as an integer from the chosen row. The chosen row therefore has
                // to carry both key fields.
                if (instance.ShowDialog() == DialogResult.OK)
                {
                    String LocateField =
                        ADataList.ViewProviders[0].ViewProvider.TableIntf.TableSchema.PrimaryKey;
                    ADataList.DataSource.CurrentRecord =
                        ADataList.ViewProviders[0].ViewProvider.TableIntf.Locate(LocateField,
                            instance.dsDataLocalCL.GetAsInteger(LocateField));
                    LocateField = ADataMaster.ViewProviders[0].ViewProvider.TableIntf.TableSchema.PrimaryKey;
                    ADataMaster.DataSource.CurrentRecord =
                        ADataMaster.ViewProviders[0].ViewProvider.TableIntf.Locate(LocateField,
                            instance.dsDataLocalCL.GetAsInteger(LocateField));
                }

            }
        }

        private void SetFilterParamter(string AModuleCode)
        {
            GEPSDBUtils.AddFilterParameter(smLocalCL, "IsInit","1", Braletor.GSP.Core.GEPDataType.dtBoolean, true);

            GEPSDBUtils.AddFilterParameter(smLocalCL, "BM", "@dsFilter.BM", Braletor.GSP.Core.GEPDataType.dtString, true);
            GEPSDBUtils.AddFilterParameter(smLocalCL, "MC", "@dsFilter.MC", Braletor.GSP.Core.GEPDataType.dtString, true);
            GEPSDBUtils.AddFilterParameter(smLocalCL, "GGXH", "@dsFilter.GGXH", Braletor.GSP.Core.GEPDataType.dtString,
                true);
            GEPSDBUtils.AddFilterParameter(smLocalCL, "CZ", "@dsFilter.CZ", Braletor.GSP.Core.GEPDataType.dtString, true);
            GEPSDBUtils.AddFilterParameter(smLocalCL, "JLDW", "@dsFilter.JLDW", Braletor.GSP.Core.GEPDataType.dtString,
                true);
            GEPSDBUtils.AddFilterParameter(smLocalCL, "GLJB", "@dsFilter.GLJB", Braletor.GSP.Core.GEPDataType.dtString,
                true);
            GEPSDBUtils.AddFilterParameter(smLocalCL, "XEJB", "@dsFilter.XEJB", Braletor.GSP.Core.GEPDataType.dtBoolean,
                true);
            GEPSDBUtils.AddFilterParameter(smLocalCL, "OrgID", "@dsFilter.OrgID",
                Braletor.GSP.Core.GEPDataType.dtInteger, true);
        }
        #endregion

        #region 定位方法

        /// <summary>
        /// A double-click with no current row leaves the dialog open.
        /// </summary>
        private void ggDataResource_DoubleClick(object sender, EventArgs e)
        {
            if (dsDataLocalCL.CurrentRecord != null)
            {

                this.DialogResult = DialogResult.OK;
            }
        }

        private void ggDataResource_DoubleClickEvents(object sender, EventArgs e)
        {
            if (dsDataLocalCL.CurrentRecord != null)
            {
                this.DialogResult = DialogResult.OK;
            }
        }


        #endregion

        #region 取消窗口

        /// <summary>
        /// Closes with Cancel, so Execute moves neither data source.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region 查询方法

        /// <summary>
        /// When the sub-model is active, IsInit switches to 0 and the sub-model is rebuilt before
        /// the view filter is set. The filter comes from every field of the filter model's first
        /// record except OrgName. A non-empty string value has its quotes doubled: O'Neil on MC
        /// gives (Pos('O''Neil', MC) &gt; 0). A non-null integer gives (Field = n), and any
        /// non-null row-kind field gives (XEJB = n) whatever its name. Parts are joined with " And
        /// ".
        /// </summary>
        private void acQuery_Executing(object sender, EventArgs e)
        {
            if (smLocalCL.Actived)
            {
                GEPSDBUtils.AddFilterParameter(smLocalCL, "IsInit", "0", Braletor.GSP.Core.GEPDataType.dtBoolean, true);
                smLocalCL.Rebuild();
            }

            String tempFilter = string.Empty;
            for (int i = 0; i < mdlFilter.ModelIntf.GetDatabases(AssignmentScope.asGlobalNear).Tables[0].GetRecords(0).FieldCount; i++)
            {
                IGSPField selectedField = mdlFilter.ModelIntf.GetDatabases(AssignmentScope.asGlobalNear).Tables[0].GetRecords(0).GetFields(i);
                if (!string.Equals(selectedField.FieldName, "OrgName"))
                {
                    String tempFieldValue = string.Empty;
                    if (selectedField.FieldKind != TGSPFieldKind.fkRow)
                    {
                        if (selectedField.DataType == TGSPDataType.dtString)
                        {
                            tempFieldValue = selectedField.AsString;
                            if (!string.IsNullOrEmpty(tempFieldValue))
                                tempFieldValue = String.Format("(Pos('{0}', {1}) > 0)", tempFieldValue.Replace("'", "''"),
                                    FPrefixFilter + selectedField.FieldName);
                        }
                        else if (selectedField.DataType == TGSPDataType.dtInteger && !selectedField.IsNull)
                            tempFieldValue = String.Format("({0} = {1})", selectedField.FieldName,
                                selectedField.AsInteger);
                    }
                    else if (!selectedField.IsNull)
                    {
                        tempFieldValue = String.Format("(XEJB = {0})", selectedField.AsInteger);
                    }
                    if (!string.IsNullOrEmpty(tempFieldValue))
                    {
                        if (string.IsNullOrEmpty(tempFilter))
                            tempFilter = tempFieldValue;
                        else tempFilter = tempFilter + " And " + tempFieldValue;
                    }
                }
            }

            // Assigned even when empty, so the previous query's filter is always replaced.
            dsDataLocalCL.ViewProviders[0].Filter = tempFilter;

        }

        #endregion

        /// <summary>
        /// Leaves the filter grid's editor mode before running the same handler the query action
        /// uses.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            FilterFrame.FilterRecordGrid.EditorMode = false;
            acQuery_Executing(sender, e);
        }


    
    }
}

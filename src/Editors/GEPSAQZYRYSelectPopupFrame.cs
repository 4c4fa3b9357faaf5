/*
 * Multi-select popup frame whose choices are limited by an integer list, RYLXs. OnInitialize sets
 * the configuration path. OnInit runs the base initialisation and then InitFilter, which activates
 * the filter database if needed, switches each RYLX row on or off by whether its Flag is in RYLXs,
 * and passes the table to GEPSRelationHandler.CheckModuleRelation. It then adds an enum-set
 * parameter built from RYLXs and binds seven filter fields to query parameters.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Handlers;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Except;

namespace Braletor.GEPS.Business.Editors
{
    internal class GEPSAQZYRYSelectPopupFrame : GEPSMultiSelectPopupFrame
    {
          private List<int> _RYLXs;

          private void InitFilter()
          {
              // When RYLXs is null, the row toggling and relation check are skipped, but the null
              // list is still passed to AddEnumSetFilterParameter in OnInit.
              if (_RYLXs != null)
              {
                  if (!FilterFrame.FilterDB.Actived)
                  {
                      FilterFrame.FilterDB.Active();
                  }
                  IGSPTable rylxTable = FilterFrame.FilterDB.FindTable("RYLX");
                 
                  for (int i = 0; i < rylxTable.RecordCount; i++)
                  {
                      // For example, with RYLXs {1, 3}, rows whose Flag is 1 or 3 get Enabled true
                      // and a row with Flag 2 gets false.
                      rylxTable.GetRecords(i).SetAsBoolean("Enabled", _RYLXs.IndexOf(rylxTable.GetRecords(i).GetAsInteger("Flag")) > -1);
                  }
                  DeleteRYType(ref rylxTable, "Name");
              }
          }
          private void DeleteRYType(ref IGSPTable iTable, string fieldName)
          {
              try
              {
                  // Any exception is handed to GEPSExceptHandler and not rethrown, so a failure
                  // here does not stop OnInit from adding its parameters.
                  GEPSRelationHandler.CheckModuleRelation(this.Editor.EditorFrame.Module, ref iTable, null, fieldName);
              }
              catch (Exception E)
              {
                  GEPSExceptHandler.Instance.SaveException(E);
              }
          }


          #region GEPSModuleSubFrame 重载方法
          protected override void OnInitialize()
          {
              base.OnInitialize();
              base.ConfigPath = "EDITOR.AQ.ZYRY.POPUP";            
          }
          
          protected override void OnInit()
          {
              base.OnInit();
              InitFilter();
              GEPSDBUtils.AddEnumSetFilterParameter(this.smModule, "RYLXScope", _RYLXs, true);
              GEPSDBUtils.AddFilterParameter(this.smModule, "XM", "@FilterFrame.dsFilter.XM", GEPDataType.String, true);
              GEPSDBUtils.AddFilterParameter(this.smModule, "SFZH", "@FilterFrame.dsFilter.SFZH", GEPDataType.String, true);
              GEPSDBUtils.AddFilterParameter(this.smModule, "GW", "@FilterFrame.dsFilter.GW", GEPDataType.String, true);
              GEPSDBUtils.AddFilterParameter(this.smModule, "GZ", "@FilterFrame.dsFilter.GZ", GEPDataType.String, true);
              GEPSDBUtils.AddFilterParameter(this.smModule, "RYLX", "@FilterFrame.dsFilter.RYLX", GEPDataType.Integer, true);
              // KSRQ and JSRQ read dsFilter fields named StartRQ and EndRQ, unlike the other
              // bindings, where the parameter and field names match.
              GEPSDBUtils.AddFilterParameter(this.smModule, "KSRQ", "@FilterFrame.dsFilter.StartRQ", GEPDataType.DateTime, true);
              GEPSDBUtils.AddFilterParameter(this.smModule, "JSRQ", "@FilterFrame.dsFilter.EndRQ", GEPDataType.DateTime, true);
          }
          #endregion

          public List<int> RYLXs
          {
              get { return _RYLXs; }
              set { _RYLXs = value; }
          }
    }
}

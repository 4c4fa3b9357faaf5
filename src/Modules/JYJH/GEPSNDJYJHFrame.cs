/*
 * Bill frame for annual business plans. Before a new bill is inserted, it asks the user for a
 * year, defaulting to the current one. The insert is allowed only if no bill in the list already
 * has that year in NF together with the current organization in BZJGID.
 */
using System;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.JYJH
{
  [GEPSTypeRegister("TGEPSNDJYJHFrame", GEPSType.GEPSModuleFrame)]
  public class GEPSNDJYJHFrame : GEPSBillFrame
  {
    public GEPSNDJYJHFrame()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Returns at once if an earlier step has already refused the insert, so no dialog is shown.
    /// Cancelling the dialog refuses the insert. If year Y already has a bill for this
    /// organization, a message is shown and the insert is refused.
    /// </summary>
    protected override void OnBeforeInsertBill(int index, IGSPRecord record, ref bool canInsert)
    {
      if (!canInsert)
      {
        return;
      }
      GEPSSelectYearForm frm = new GEPSSelectYearForm(null, this);
      try
      {
        frm.Year = DateTime.Today.Year;
        if (frm.ShowDialog() == DialogResult.OK)
        {
          int year = frm.Year;
          object[] dd = { year, ModuleContext.OrgID };

          if (tblBillList.Locate("NF;BZJGID", dd) == null)
          {
            // NF is set before the base handler runs, so the base handler sees the chosen year.
            record.SetAsInteger("NF", year);
            base.OnBeforeInsertBill(index, record, ref canInsert);
          }
          else
          {
            MsgBox.PromptDlg("已存在同期年度经营计划！");
            canInsert = false;
          }
        }
        else
          canInsert = false;
      }
      finally
      {
        // Disposes the dialog even if showing it or the lookup throws.
        frm.Dispose();
      }
    }

    #region 设计器生成的代码

    /// <summary> 
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// 清理所有正在使用的资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows 窗体设计器生成的代码

    /// <summary>
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }

    #endregion

    #endregion
  }
}

/*
 * Clears dependent fields on a bill record whenever its GCLBID changes. After data loads, an
 * after-update trigger for GCLBID is attached to the bill list table, and it is detached again
 * when the frame detaches its triggers. The handler delegate is kept in a field so that attach and
 * detach use the same instance. When the trigger fires, the five fields YG, JZMJ, CS, BDQC and KD
 * on the changed record are set to null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Braletor.GEPS.ClientFramework;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Templates;

using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.TenderDocumentReview
{
    /// <summary>
    /// 招标文件评审Frame
    /// </summary>
    [GEPSTypeRegister("TGEPSZBWJPSFrame", "招标文件评审", GEPSType.Standard)]
    [ToolboxItem(false)]
    public class GEPSZBWJPSFrame : GEPSBillFrame
    {
        /// <summary>
        /// 工程类别变更触发器
        /// </summary>
        private TGSPAfterUpdateFieldHandler _afterUpdateGCLB;

        private System.ComponentModel.IContainer components;

        public GEPSZBWJPSFrame()
        {
            InitializeComponent();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            //工程类别变更时，自动将工程类别中默认隐藏，此处自动清空避免表中有数据
            if (_afterUpdateGCLB == null)
            {
                // Created once and reused, so loading the data again attaches the same delegate
                // that OnDetachTriggers later removes.
                _afterUpdateGCLB = new TGSPAfterUpdateFieldHandler(DoAfterUpdateGCLB);
            }
            // The handler runs after every GCLBID change on the bill list's table.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList.TableIntf, "GCLBID", _afterUpdateGCLB, true, true);
        }

        protected override void OnDetachTriggers()
        {
            // Detaches with the cached delegate before the base class detaches its own triggers.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList.TableIntf, "GCLBID", _afterUpdateGCLB, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// 工程类别变更时事件
        /// </summary>
        /// <param name="AField"></param>
        /// <param name="AIsExprUpdate"></param>
        private void DoAfterUpdateGCLB(IGSPField AField, bool AIsExprUpdate)
        {
            // All five fields are cleared on every GCLBID change, whether or not the update came
            // from an expression.
            AField.Record.SetIsNull("YG", true);//用工
            AField.Record.SetIsNull("JZMJ", true);//建筑面积
            AField.Record.SetIsNull("CS", true);//层数
            AField.Record.SetIsNull("BDQC", true);//部队驻地
            AField.Record.SetIsNull("KD", true);//跨度
        }

        /// <summary>
        /// Releases the designer container only on an explicit dispose, then lets the base frame
        /// clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}

/*
 * Whenever YTZJ changes on the trigger table, sets JZ on the same record to the value of the
 * configured YZ expression minus the new YTZJ. For example, if the expression gives 1000 and YTZJ
 * becomes 300, JZ becomes 700. The expression is supplied to the constructor or read from the
 * "YZExpr" node.
 */
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;
using Braletor.Common.Xml;
using System.Windows.Forms;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    [GEPSTypeRegister(GEPSType.tpClientTableTrigger, Key = "TGEPSJXZJDefaultValueTrigger", DisplayName = "机械折旧默认值联动")]
    public class GEPSJXZJDefaultValueTrigger : GEPSTableTrigger
    {
        #region 成员变量
        private IGSPAfterUpdateFieldEvent auEvent;
        #endregion
        public GEPSJXZJDefaultValueTrigger(IGSPTable ATable)
            : base(ATable)
        {
            auEvent = new TGSPAfterUpdateFieldHandler(DoAfterUpdateFieldYTZJ);
        }
        private string FYZExpr = string.Empty;
        /// <summary>
        /// This constructor attaches the trigger immediately; the single-argument one leaves
        /// attaching to AttachTriggers.
        /// </summary>
        public GEPSJXZJDefaultValueTrigger(IGSPTable ATable, string AYZExpr)
            : this(ATable)
        {
            FYZExpr = AYZExpr;
            
            AttachTriggers();
        }
        #region 重载函数
        public override void AttachTriggers()
        {
            base.AttachTriggers();
            TriggerInstaller.AttachAfterUpdateFieldTrigger(TriggerTable, "YTZJ", auEvent, true, false);
        }

        public override void DetachTriggers()
        {
            base.DetachTriggers();
            TriggerInstaller.DetachAfterUpdateFieldTrigger(TriggerTable, "YTZJ", auEvent, true);
        }

        #endregion

        /// <summary>
        /// The expression is evaluated on the record whose YTZJ changed, after the change.
        /// </summary>
        private void DoAfterUpdateFieldYTZJ(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPRecord ARecord = AField.Record;
            ARecord.SetAsFloat("JZ", ARecord.EvalExpr(FYZExpr).AsFloat - AField.AsFloat);
        }

        public override void LoadFromConfigXML(IXMLNode ANode, GEPSTabControl ADetailPages)
        {
            FYZExpr = GEPSClientUtils.ReadTextFromNode(Frame, ANode, "YZExpr", "");
        }
    }
}

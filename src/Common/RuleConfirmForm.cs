using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Common
{
    /// <summary>
    /// Lists the materials whose cumulative quantity exceeds the planned quantity (name, spec, cumulative,
    /// planned, excess) under an instruction line; the save that found them is refused.
    /// </summary>
    public class RuleConfirmXYJHForm : Form
    {
        public RuleConfirmXYJHForm(List<string[]> ARows, string AInstruction, string AFieldName, string ASumFieldName = "累计需用计划量")
        {
            Text = "提示";
            Size = new Size(640, 360);
            StartPosition = FormStartPosition.CenterParent;
            ListView LList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
            foreach (string LCaption in new string[] { "材料名称", "规格型号", ASumFieldName, AFieldName, "超出量" })
                LList.Columns.Add(LCaption, 120);
            foreach (string[] LRow in ARows)
                LList.Items.Add(new ListViewItem(LRow));
            Button LOK = new Button { Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(LList);
            Controls.Add(new Label { Text = AInstruction, Dock = DockStyle.Top, Height = 24 });
            Controls.Add(LOK);
            AcceptButton = LOK;
        }

        /// <summary>Shows the rows; under MsgBox.Hook (unattended) the hook gets the instruction and the rows as text.</summary>
        public static void DoShowDialog(List<string[]> ARows, string AInstruction, string AFieldName)
        {
            ShowRows(ARows, AInstruction, AFieldName, "累计需用计划量");
        }

        internal static void ShowRows(List<string[]> ARows, string AInstruction, string AFieldName, string ASumFieldName)
        {
            if (MsgBox.Hook != null)
            {
                List<string> LLines = new List<string> { AInstruction };
                foreach (string[] LRow in ARows)
                    LLines.Add(string.Join(", ", LRow));
                MsgBox.Hook("提示", string.Join("\n", LLines), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (RuleConfirmXYJHForm LForm = new RuleConfirmXYJHForm(ARows, AInstruction, AFieldName, ASumFieldName))
                LForm.ShowDialog(MsgBox.GetFrontEndWindow());
        }
    }

    /// <summary>The purchase-plan form of RuleConfirmXYJHForm: cumulative purchase quantity against the demand plan.</summary>
    public static class RuleConfirmForm
    {
        public static void DoShowDialog(string[] ARow)
        {
            DoShowDialog(new List<string[]> { ARow });
        }

        public static void DoShowDialog(List<string[]> ARows)
        {
            RuleConfirmXYJHForm.ShowRows(ARows, "如下材料累计采购量已超过需用计划量：", "需用计划量", "累计采购量");
        }
    }
}

/*
 * Lets the user tick exactly two contract file versions for comparison and returns their file IDs.
 * The constructor adds one check box per version in display order. First comes the template when
 * templateID is positive, then one box per history record from the table's last record to its
 * first, then the current document. Each box's Tag holds the file ID. On OK the checked boxes are
 * read in that same order, the first two become fileID1 and fileID2, and Execute reports whether
 * the dialog ended with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.HT
{
    /// <summary>
    /// 合同版本选择窗体
    /// </summary>
    public class GEPSHTFJHistorySelectDialog : Form
    {
        private const int CWidth = 300;
        private const int CTop = 20;
        private const int CLeft = 50;
        private const int CInterval = 30;

        /// <summary>
        /// Check boxes in the order they were added. This order sets both their vertical position
        /// and the order in which fileID1 and fileID2 are picked.
        /// </summary>
        private List<CheckBox> _CheckBoxArray;
        private int _FileID1 = 0;
        private int _FileID2 = 0;

        private System.ComponentModel.IContainer components;
        private Panel pnlOperate;
        private Panel pnlContainer;
        private SplitterControl splitterControl1;
        private Button btnClear;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 不带参的构建
        /// </summary>
        public GEPSHTFJHistorySelectDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 合同版本选择窗体
        /// </summary>
        /// <param name="historyTable">历史表</param>
        /// <param name="curID">当前ID</param>
        public GEPSHTFJHistorySelectDialog(IGSPTable historyTable, int curID, int templateID)
            : this()
        {
            _CheckBoxArray = new List<CheckBox>();
            if (templateID > 0)
            {
                AddCheckBox("合同范本", templateID);
            }
            string text;
            for (int i = historyTable.RecordCount - 1; i > -1; i--)
            {
                // SaveDate is stored as an OLE Automation date number and converted for the
                // caption, followed by the saver's name.
                text = String.Format("{0} {1}存档", DateTime.FromOADate(historyTable.GetRecords(i).GetAsFloat("SaveDate")),
                    historyTable.GetRecords(i).GetAsString("Saver"));
                AddCheckBox(text, historyTable.GetRecords(i).GetAsInteger("FileID"));
            }
            AddCheckBox("当前文档", curID);
        }

        private void AddCheckBox(string ACaption, int AFileID)
        {
            CheckBox cb = new CheckBox();
            cb.Parent = pnlContainer;
            cb.Width = CWidth;
            cb.Text = ACaption;
            // Stacks the boxes 30 pixels apart, starting 20 from the top. The third box added
            // (count 2) sits at 20 + 2 × 30 = 80.
            cb.Top = CTop + _CheckBoxArray.Count * CInterval;
            cb.Left = CLeft;
            cb.Tag = AFileID;
            cb.Checked = false;
            _CheckBoxArray.Add(cb);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _CheckBoxArray.Count; i++)
            {
                _CheckBoxArray[i].Checked = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // -1 marks a slot not yet filled during this click.
            _FileID1 = -1;
            _FileID2 = -1;

            for (int i = 0; i < _CheckBoxArray.Count; i++)
            {
                if (_CheckBoxArray[i].Checked)
                {
                    if (_FileID1 == -1)
                    {
                        _FileID1 = (int)_CheckBoxArray[i].Tag;
                    }
                    else if (_FileID2 == -1)
                    {
                        _FileID2 = (int)_CheckBoxArray[i].Tag;
                    }
                    else
                    {
                        // A third checked box stops the click with a prompt and leaves the dialog
                        // open.
                        MsgBox.PromptDlg("只能选择两个版本");
                        return;
                    }
                }
            }

            // With boxes 1 and 3 checked, _FileID1 takes box 1's Tag and _FileID2 takes box 3's.
            // Fewer than two checked boxes leaves _FileID2 at -1, so the dialog prompts and stays
            // open.
            if (_FileID2 == -1)
            {
                MsgBox.PromptDlg("请选择两个版本进行比较");
                return;
            }
            // Setting DialogResult closes the modal dialog, so ShowDialog in Execute returns OK.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 执行版本选择逻辑
        /// </summary>
        /// <param name="historyTable">历史表</param>
        /// <param name="curID">当前ID</param>
        /// <param name="fileID1">得到的版本1ID</param>
        /// <param name="fileID2">得到的版本2ID</param>
        public static bool Execute(IGSPTable historyTable, int curID, int templateID, out int fileID1, out int fileID2)
        {
            bool execResult = false;
            using (GEPSHTFJHistorySelectDialog f = new GEPSHTFJHistorySelectDialog(historyTable, curID, templateID))
            {
                execResult = (f.ShowDialog() == DialogResult.OK);
                // The out values are copied even on cancel, when they hold 0 or whatever an
                // earlier rejected OK click left. Callers should use them only when the result is
                // true.
                fileID1 = f._FileID1;
                fileID2 = f._FileID2;
            }
            return execResult;
        }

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
            this.pnlOperate = new Panel();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.btnClear = new Button();
            this.splitterControl1 = new SplitterControl();
            this.pnlContainer = new Panel();
            this.pnlOperate.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOperate
            // 
            this.pnlOperate.BackColor = Color.FromArgb(224, 224, 224);
            this.pnlOperate.Controls.Add(this.btnCancel);
            this.pnlOperate.Controls.Add(this.btnOK);
            this.pnlOperate.Controls.Add(this.btnClear);
            this.pnlOperate.Controls.Add(this.splitterControl1);
            this.pnlOperate.Dock = DockStyle.Bottom;
            this.pnlOperate.Location = new Point(0, 285);
            this.pnlOperate.Name = "pnlOperate";
            this.pnlOperate.Size = new Size(467, 88);
            this.pnlOperate.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(368, 32);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(275, 33);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new Point(28, 32);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(75, 23);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "清除选择";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // splitterControl1
            // 
            this.splitterControl1.Dock = DockStyle.Top;
            this.splitterControl1.Location = new Point(0, 0);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new Size(467, 5);
            this.splitterControl1.TabIndex = 1;
            this.splitterControl1.TabStop = false;
            // 
            // pnlContainer
            // 
            this.pnlContainer.AutoScroll = true;
            this.pnlContainer.BackColor = Color.FromArgb(224, 224, 224);
            this.pnlContainer.BorderStyle = BorderStyle.FixedSingle;
            this.pnlContainer.Dock = DockStyle.Fill;
            this.pnlContainer.Location = new Point(0, 0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new Size(467, 285);
            this.pnlContainer.TabIndex = 1;
            // 
            // GEPSHTFJHistorySelectDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(467, 373);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.pnlOperate);
            this.Name = "GEPSHTFJHistorySelectDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "请选择两个版本比较";
            this.pnlOperate.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

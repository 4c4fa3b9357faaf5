using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Editors
{
	partial class GEPSJHCLSelectPopupFrame
	{


		#region 组件设计器生成的代码

		/// <summary> 
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlCLLB = new System.Windows.Forms.Panel();
			this.labcaptions = new System.Windows.Forms.Label();
			this.tsKind.SuspendLayout();
			pnlKind.SuspendLayout();
			panel1.SuspendLayout();
			pnlFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.pcQuery)).BeginInit();
			this.pcQuery.SuspendLayout();
			this.tsQuery.SuspendLayout();
			this.pnlQuery.SuspendLayout();
			panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.spStrech)).BeginInit();
			this.spStrech.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.alModule)).BeginInit();
			this.SuspendLayout();
			// 
			// tsKind
			// 
			this.tsKind.Text = "计划";
			// 
			// tblKind
			// 
			this.tblKind.TableName = "CLJH";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.labcaptions);
			this.panel1.Controls.SetChildIndex(this.btnOk, 0);
			this.panel1.Controls.SetChildIndex(this.btnCancel, 0);
            this.panel1.Controls.SetChildIndex(this.btnEdit, 0);
			this.panel1.Controls.SetChildIndex(this.labcaptions, 0);
			// 
			// alModule
			// 
			this.alModule.SetAction(this.btnCancel, this.acCancel);
			this.alModule.SetAction(this.btnOk, this.acOK);
			// 
			// tsQuery
			// 
			this.tsQuery.Controls.Add(this.pnlCLLB);
			this.tsQuery.Controls.SetChildIndex(this.panel2, 0);
			this.tsQuery.Controls.SetChildIndex(this.pnlQuery, 0);
            this.tsQuery.Controls.SetChildIndex(pnlCLLB, 0);
			// 
			// pnlQuery
			// 
			this.pnlQuery.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlQuery.Size = new System.Drawing.Size(233, 217);
			// 
			// alModule
			// 
			this.alModule.SetAction(this.btnFilter, this.acFilter);
			// 
			// FilterFrame
			// 
			this.FilterFrame.Size = new System.Drawing.Size(233, 217);
			// 
			// smModule
			// 
			this.smModule.Parameters.Add(this.CreateParam("CLBM", "@FilterFrame.dsFilter.CLBM", GEPDataType.String));
			this.smModule.Parameters.Add(this.CreateParam("CLMC", "@FilterFrame.dsFilter.CLMC", GEPDataType.String));
			this.smModule.Parameters.Add(this.CreateParam("GGXH", "@FilterFrame.dsFilter.GGXH", GEPDataType.String));
			this.smModule.Parameters.Add(this.CreateParam("KSRQ", "@FilterFrame.dsFilter.KSRQ", GEPDataType.DateTime));
			this.smModule.Parameters.Add(this.CreateParam("JSRQ", "@FilterFrame.dsFilter.JSRQ", GEPDataType.DateTime));
			this.smModule.Parameters.Add(this.CreateParam("CLJHID", "@FilterFrame.dsFilter.CLJHID"));
			this.smModule.Parameters.Add(this.CreateParam("HTID", "@FilterFrame.dsFilter.HTID"));
			this.smModule.Parameters.Add(this.CreateParam("GLJB", "@FilterFrame.dsFilter.GLJB", GEPDataType.String));
            this.smModule.Parameters.Add(this.CreateParam("CLLBIDs", "@CLLBFilterDetailFrame.dsSelectCLLBs.CLLBID[]", GEPDataType.StringList));
            this.smModule.Parameters.Add(this.CreateParam("DJBH", "@FilterFrame.dsFilter.DJBH", GEPDataType.String));
            // 
            // pnlCLLB
            // 
            this.pnlCLLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCLLB.Location = new System.Drawing.Point(0, 217);
            this.pnlCLLB.Name = "pnlCLLB";
            this.pnlCLLB.Size = new System.Drawing.Size(233, 221);
            this.pnlCLLB.TabIndex = 7;
			// 
			// labcaptions
			// 
			this.labcaptions.AutoSize = true;
			this.labcaptions.Location = new System.Drawing.Point(21, 17);
			this.labcaptions.Name = "labcaptions";
			this.labcaptions.Size = new System.Drawing.Size(0, 12);
			this.labcaptions.TabIndex = 4;
			// 
			// GEPSJHCLSelectPopupFrame
			// 
			this.Name = "GEPSJHCLSelectPopupFrame";
			this.tsKind.ResumeLayout(false);
			pnlKind.ResumeLayout(false);
			panel1.ResumeLayout(false);
			pnlFilter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.pcQuery)).EndInit();
			this.pcQuery.ResumeLayout(false);
			this.tsQuery.ResumeLayout(false);
			this.pnlQuery.ResumeLayout(false);
			panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.spStrech)).EndInit();
			this.spStrech.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.alModule)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label labcaptions;
	}
}

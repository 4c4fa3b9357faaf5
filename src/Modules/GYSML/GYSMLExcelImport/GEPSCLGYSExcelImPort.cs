/*
 * Adapts the generic Excel import in GEPSHZDWExcelImPort to one supplier type by overriding only
 * SetGYSImportFields, so reading, checking and saving rows all stay in the base class. The
 * override fills four arrays that are read position by position: entry n of each array describes
 * the same column as its field code, its display field, its required flag and the caption shown to
 * the user.
 */
using Braletor.GEPS.Business;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.Common;
using Braletor.Common;

namespace Braletor.GEPS.Business.Modules.GYSML.GYSMLExcelImport
{
    public class GEPSCLGYSExcelImPort : GEPSHZDWExcelImPort
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Only this constructor runs InitializeComponent; with the owner constructor, components
        /// stays null, and the null check in Dispose allows for that.
        /// </summary>
        public GEPSCLGYSExcelImPort()
        {
            InitializeComponent();

        }

        public GEPSCLGYSExcelImPort(System.Windows.Forms.Form AOwner)
            : base(AOwner)
        {

        }

        protected override void SetGYSImportFields()
        {
            sGYSImportFields = new string[] { "BM", "MC", "YYZZH", "JYFW", "FZR", "FZRDH", "ZCZJ", "QYXZ", "ZZDJ", "CLRQ", "KHYH", "YHZH", "LXR", "LXDH", "WTDL", "WTDLLXDH", "DZ", "YB", "PDDJ", "BABH", "BZ" };

            sGYSDisplayFields = new string[] { "BM", "MC", "YYZZH", "JYFW", "FZR", "FZRDH", "ZCZJ", "QYXZ", "ZZDJ", "CLRQ", "KHYH", "YHZH", "LXR", "LXDH", "WTDL", "WTDLLXDH", "DZ", "YB", "PDDJ", "BABH", "BZ" };

            // Only BM, MC and YYZZH are required; their captions are supplier code, supplier name
            // and business licence number.
            sGYSRequiredFields = new bool[] { true, true, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };

            sGYSSystemFields = new string[] { "供应商编码", "供应商名称", "营业执照号", "经营范围", "法定代表人", "法人联系电话", "注册资金(万元)", "企业性质", "资质等级", "成立日期", "开户银行", "银行账号", "联系人", "联系人电话", "委托代理人", "委托代理人电话", "地址", "邮编", "评价等级", "政府备案编号", "备注" };
        }

        #region 设计器windows代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Form1";
        }

        #endregion
    }
}

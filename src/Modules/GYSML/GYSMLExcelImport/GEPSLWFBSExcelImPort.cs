/*
 * Configures the Excel import in GEPSHZDWExcelImPort for one unit type by supplying only its field
 * tables in SetGYSImportFields; all reading and checking stay in the base class. The four arrays
 * are read position by position, one entry per column: import code, display field, required flag
 * and caption.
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
    public class GEPSLWFBSExcelImPort : GEPSHZDWExcelImPort
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Only this constructor calls InitializeComponent; with the owner constructor, components
        /// remains null, and Dispose checks for that.
        /// </summary>
        public GEPSLWFBSExcelImPort()
        {
            InitializeComponent();

        }

        public GEPSLWFBSExcelImPort(System.Windows.Forms.Form AOwner)
            : base(AOwner)
        {

        }

        protected override void SetGYSImportFields()
        {
            sGYSImportFields = new string[] { "BM", "MC", "YYZZH", "YYZZNJ", "JYFW", "FZR", "FZRDH", "LXR", "LXDH", "GM", "WTDL", "WTDLLXDH", "ZCZJ", "=ZXZZ", "ZCDID", "KHYH", "YHZH", "=AQSCXKZBH", "=AQSCXKZYXRQ", "=AQSCXKZFZJG", "PDDJ", "BZ" };
            // The display list matches the import list except at the ZCDID position, which shows
            // ~ZCDID.MC instead.
            sGYSDisplayFields = new string[] { "BM", "MC", "YYZZH", "YYZZNJ", "JYFW", "FZR", "FZRDH", "LXR", "LXDH", "GM", "WTDL", "WTDLLXDH", "ZCZJ", "=ZXZZ", "~ZCDID.MC", "KHYH", "YHZH", "=AQSCXKZBH", "=AQSCXKZYXRQ", "=AQSCXKZFZJG", "PDDJ", "BZ" };
            // The required flags are true for BM, MC and YYZZH, and at position 7 for LXR, whose
            // caption at the same position is team leader name.
            sGYSRequiredFields = new bool[] { true, true, true, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false };
            sGYSSystemFields = new string[] { "企业编码", "企业名称", "营业执照号", "营业执照年检", "经营范围", "法定代表人", "法人联系电话", "队长姓名", "队长电话", "队伍规模", "委托代理人", "委托代理人电话", "注册资金(万元)", "主项资质等级", "注册地", "开户银行", "银行账号", "安全施工许可证号", "许可证有效日期", "许可证发证机关", "评价等级", "备注" };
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

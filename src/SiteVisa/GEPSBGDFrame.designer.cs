using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Actions;

////*************************************************************////
////            代码生成工具(GEPS)自动生成，请勿修改             ////
////                      生成日期：2014-01-06                   ////
////*************************************************************////

namespace SiteVisa
{
    partial class GEPSBGDFrame
    {
        private IContainer components = null;

        /// <summary>
        /// 构造函数，初始化 GEPSBGDFrame 类的实例
        /// </summary>
        public GEPSBGDFrame() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 释放所有正在使用的资源。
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

        #region 组件设计器生成的代码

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
    }
}

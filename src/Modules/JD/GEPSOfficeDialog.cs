/*
 * Shows a borderless, non-modal progress window, kept as one static instance that ProgressForm
 * creates after closing any earlier one. Callers then report progress through SetStep and close
 * the window with ClearInstance. SetStepValue redraws the bar and the "index/max" text only when
 * the filled width moves by at least one pixel. It records a start time on the first such update
 * and about every eleven updates shows an estimate of the time left. Optionally it also drains
 * pending messages for this window.
 */
using System;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.JD
{
	/// <summary>
	/// GEPS标准进度条窗体
	/// </summary>
	public class GEPSOfficeDialog : Braletor.GSP.WinForm.GSPForm
	{
        /// <summary>
        /// 显示计算时间的间隔
        /// </summary>
		private const int CCalcDistance = 10;
        /// <summary>
        /// Shared instance: replaced by ProgressForm, disposed and nulled by ClearInstance; SetStep
        /// does nothing while it is null.
        /// </summary>
        private static GEPSOfficeDialog _instance = null;

        /// <summary>
        /// When true, each visible SetStepValue update ends by pumping this window's queued
        /// messages.
        /// </summary>
        private bool _refreshMessage=false;

		#region Class Member Declarations
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.ProgressBar ProgressBar;
        private System.Windows.Forms.Label lblPercent;
        #endregion

		/// <summary>
		/// 距离计数器
		/// </summary>
        public int DistanceCount { get; set; }

        //开始计时的时间
        private int TickCount = -1;

        //进度条上一个进度
        private int _lastValue = -1;

        /// <summary>
        /// The {0} placeholder receives the remaining-time text from CalcTime. ProgressForm
        /// replaces the leading text with its info argument.
        /// </summary>
        private string SCaption = "正在同步数据，大概剩余{0}";

		/// <summary>
		/// 构造函数
		/// </summary>
        public GEPSOfficeDialog()
		{
            InitializeComponent();
            // -1 means timing has not started; the first visible step stores the start tick and
            // moves this to 0.
            DistanceCount = -1;
        }

        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="caption">标签</param>
        public void SetCaption(string caption)
        {
            this.lblPrompt.Text = caption;
            this.lblPrompt.Update();
            // Resets the counter text to "1/max", matching the Value of 1 that ProgressForm sets.
            this.SetPercentCaption("1/" + this.ProgressBar.Maximum.ToString());
        }

        /// <summary>
        /// 设置计数文字
        /// </summary>
        /// <param name="caption">文字</param>
        public void SetPercentCaption(string caption)
        {
            this.lblPercent.Text = caption;
            this.lblPercent.Update();
        }

        /// <summary>
        /// 计算时间
        /// </summary>
        public void CalcTime()
        {
            double aTemp = Environment.TickCount - TickCount;
            // Average milliseconds per step so far, times the steps left. Example: 20000 ms
            // elapsed at Value 40 of 100 gives 500 ms × 60 = 30000 ms.
            double v = aTemp / ProgressBar.Value;
            double second = Math.Abs((ProgressBar.Maximum - ProgressBar.Value) * v);
            // Splits the milliseconds into h/m/s; 3725000 ms gives 1小时2分5秒. Hours and minutes are
            // left out when zero, but seconds are always shown.
            int s = (int)Math.Truncate(second / 1000);
            int m = s / 60;
            int h = m / 60;
            s = s % 60;
            m = m % 60;
            string caption = string.Empty;
            if (h > 0)
            {
                caption = h + "小时";
            }
            if (m > 0)
            {
                caption = caption + m + "分";
            }
            caption = caption + s + "秒";
            this.lblPrompt.Text = string.Format(SCaption, caption);
            this.lblPrompt.Update();
        }

        /// <summary>
        /// 设置当前步
        /// </summary>
        /// <param name="index">当前步</param>
        public void SetStepValue(int index)
        {
            double Width=ProgressBar.Width;
            // Pixel width the bar would fill. With width 445 and Maximum 1000, indexes 1 and 2
            // both map to 0, so the second call skips the bar, the label and the timing.
            // _lastValue starts at -1, so the first call always passes.
            int temp = (int)(((Width) * index) / ProgressBar.Maximum);
            if (temp == _lastValue)
            {
                return;
            }
            _lastValue = temp;
            ProgressBar.Value = index;
            this.SetPercentCaption(string.Format("{0}/{1}", index, ProgressBar.Maximum));
            // The counter reaches 11 after repeated increments, then CalcTime runs and the counter
            // restarts, so estimates refresh about every eleventh visible update.
            if (DistanceCount == -1)
            {
                TickCount = Environment.TickCount;
            }
            else if (DistanceCount > CCalcDistance)
            {
                this.CalcTime();
                this.DistanceCount = 0;
            }
            this.DistanceCount++;
            if (this._refreshMessage)
                ProcessMessage();
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        private void ProcessMessage()
        {
            Braletor.Common.Win32.MSG aMsg = new Braletor.Common.Win32.MSG();
            // Removes only the pending messages for this form and its child controls from the
            // queue, and translates and dispatches each of them.
            while (Braletor.Common.Win32.PeekMessage(ref aMsg, this.Handle, 0, 0, 1))
            {
                {
                    Braletor.Common.Win32.TranslateMessage(ref aMsg);
                    Braletor.Common.Win32.DispatchMessage(ref aMsg);
                }
            }
        }

        #region 静态内容
        /// <summary>
        /// caption is the first prompt, info the prefix of later time estimates, and max the step
        /// count.
        /// </summary>
        public static void ProgressForm(string caption, string info, int max, bool refreshMessage = false)
        {
            ClearInstance();
            _instance = new GEPSOfficeDialog();
            _instance.SCaption = info + "，大概剩余{0}";
            _instance.BackColor = System.Drawing.SystemColors.Control;
            _instance.ShowInTaskbar = false;
            _instance._refreshMessage = refreshMessage;
            // The owner is the front-end window when it is a Form, otherwise the active form, if
            // any.
            IWin32Window window = Braletor.GSP.WinForm.MsgBox.GetFrontEndWindow();
			if (window is Form)
            {
				_instance.Owner = window as Form;
			}
            else if (Form.ActiveForm != null)
            {
				_instance.Owner = Form.ActiveForm;
			}
            _instance.ProgressBar.Maximum = max;
            // A minimum of 1 keeps Value at 1 or more, so the division in CalcTime is never by
            // zero.
            _instance.ProgressBar.Minimum = 1;
            _instance.ProgressBar.Value = 1;
            _instance.SetCaption(caption);
            // Non-modal, so the caller keeps running and drives progress through SetStep.
            _instance.Show(window);
        }

        /// <summary>
        /// 清除当前实例
        /// </summary>
        public static void ClearInstance()
        {
            if (_instance != null)
            {
                _instance.Close();
                _instance.Dispose();
                _instance = null;
            }
        }

        /// <summary>
        /// 设置步骤
        /// </summary>
        /// <param name="index">当前步骤</param>
        public static void SetStep(int index)
        {
            // Repeats of the current Value are dropped before the pixel check in SetStepValue.
            if ((_instance != null) && (_instance.ProgressBar.Value != index))
            {
                _instance.SetStepValue(index);
            }
        }
        #endregion

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Borderless 480×105 window centred on screen, with the prompt and counter labels above a
		/// continuous bar.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblPrompt = new System.Windows.Forms.Label();
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblPercent = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.ForeColor = global::System.Drawing.SystemColors.WindowText;
            this.lblPrompt.Location = new global::System.Drawing.Point(20, 16);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new global::System.Drawing.Size(89, 12);
            this.lblPrompt.TabIndex = 0;
            this.lblPrompt.Text = "正在同步......";
            // 
            // ProgressBar
            // 
            this.ProgressBar.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressBar.BackColor = global::System.Drawing.SystemColors.Control;
            this.ProgressBar.Location = new global::System.Drawing.Point(18, 37);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new global::System.Drawing.Size(445, 22);
            this.ProgressBar.Step = 1;
            this.ProgressBar.Style = global::System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ProgressBar.TabIndex = 1;
            // 
            // lblPercent
            // 
            this.lblPercent.ForeColor = global::System.Drawing.SystemColors.WindowText;
            this.lblPercent.Location = new global::System.Drawing.Point(336, 16);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new global::System.Drawing.Size(127, 12);
            this.lblPercent.TabIndex = 2;
            this.lblPercent.Text = "0/0";
            this.lblPercent.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GEPSOfficeDialog
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.SystemColors.Control;
            this.ClientSize = new global::System.Drawing.Size(480, 105);
            this.Controls.Add(this.ProgressBar);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lblPercent);
            this.ForeColor = global::System.Drawing.SystemColors.InactiveCaption;
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GEPSOfficeDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GEPSProgressForm";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}

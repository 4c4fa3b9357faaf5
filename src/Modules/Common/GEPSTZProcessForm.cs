/*
 * Shows a progress bar that moves smoothly between step events, guessing how long the next event
 * will take from the average time of earlier ones. Start shows the form and sets the first target;
 * each Step jumps the bar to the end of the finished event, aims at the end of the next one and
 * restarts the timer. The timer's Elapsed handler then adds one percent per tick until it reaches
 * that target. HangUp hides the form and rescales the remaining work. End stops the timer and
 * closes the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Timers;

namespace Braletor.GEPS.Business.Modules.Common
{
    /// <summary>
    /// 调整进度条
    /// </summary>
    public partial class GEPSTZProcessForm : Form
    {
        /// <summary>
        /// 事件调用总数
        /// </summary>
        private int _count;
        /// <summary>
        /// 事件调用总次数
        /// </summary>
        private int _tickCount;
        #region 变量
        
        private string _taskName = string.Empty;
        #endregion

        public GEPSTZProcessForm(int eventCount, int eventTickCount)
        {
            InitializeComponent();
            // Number of events the bar is split into; getEventValue divides by it, so it must not
            // be zero.
            _count = eventCount;
            // Starting guess, in milliseconds, for how long one event takes; stopWatch later
            // replaces it with a running average.
            this._tickCount = eventTickCount;
            timer = new System.Timers.Timer();
            // Elapsed is raised repeatedly until the handler disables the timer.
            timer.AutoReset = true;
            Control.CheckForIllegalCrossThreadCalls = false;
            // Marshals Elapsed onto this form's UI thread, so the handler can touch pbProcess
            // directly.
            timer.SynchronizingObject = this;
            timer.Elapsed += (sender, e) =>
            {
                // Stops ticking once the bar has reached the end of the current event, so the bar
                // never runs ahead into an event that has not finished.
                if (this._value >= this._currentEventValue)
                {
                    ((System.Timers.Timer)sender).Enabled = false;
                    return;
                }
                this._value++;
                this.processMessage();
            };
            this.Init();
        }

        #region

        /// <summary>
        /// 最后一个事件调用时间
        /// </summary>
        private DateTime _preLogTime;
        /// <summary>
        /// 上次调用次数
        /// </summary>
        private int _current;

        /// <summary>
        /// 当前事件进度值
        /// </summary>
        private int _currentEventValue;

        /// <summary>
        /// 进度条实际值
        /// </summary>
        private int _value;

        /// <summary>
        /// 定时器，用于用于平滑绘制进度条
        /// </summary>
        private System.Timers.Timer timer;

        #endregion

        /// <summary>
        /// 根据调用次数初始化各事件进度值
        /// </summary>
        private void Init()
        {
            this._current = 0;
            this._value = 0;
        }

        /// <summary>
        /// 根据调用次数获取下个事件进度值
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private int getEventValue(int index)
        {
            // Integer percent reached after event index, capped at 100 because callers may pass
            // more steps than _count: with _count 4, index 0 gives 25 and index 4 gives 125, which
            // becomes 100.
            var value = ((index + 1) * 100) / _count;
            return value < 100 ? value : 100;
        }

        /// <summary>
        /// 计时器停止计算当前进度条的调用时间
        /// </summary>
        private void stopWatch()
        {
            var span = DateTime.Now - _preLogTime;
            var miliSeconds = (int)span.TotalMilliseconds;
            // Running mean over _current + 1 samples: with _tickCount 2000, _current 1 and 3000 ms
            // elapsed, this gives (2000 + 3000) / 2 = 2500.
            this._tickCount = ((this._tickCount * this._current) + miliSeconds) / (this._current + 1);
            timer.Stop();
        }

        /// <summary>
        /// 设定计时器调用间隔时间，开始计时
        /// </summary>
        private void InnerStep()
        {
            // Milliseconds per one percent, so 100 / _count ticks fill one event in about
            // _tickCount ms: with _tickCount 2000 and _count 4, the interval is 80 and 25 ticks
            // take 2000 ms.
            var interval = _tickCount * _count / 100;
            // Integer division can give 0, which a timer interval cannot be, so the previous
            // interval is kept.
            timer.Interval = interval > 0 ? interval : timer.Interval;
            _preLogTime = DateTime.Now;
            timer.Start();
        }

        /// <summary>
        /// 根据当前已经调用的事件数量设置进度条进度值
        /// </summary>
        private void processMessage()
        {
            // Elapsed is marshalled to the UI thread and may arrive after End has closed the form.
            if (!this.IsDisposed)
            {
                pbProcess.Value = this._value;
                this.Text = string.Format("当前进行任务：{0},进度{1}%", this._taskName, this._value);
            }
        }

        /// <summary>
        /// 调用过渡方法，用于绘制进度条过渡效果
        /// </summary>
        /// <param name="message"></param>
        private void stepBy(string message)
        {
            // Snaps the bar to the end of the event that just finished, in case the timer had not
            // got there yet.
            _value = this.getEventValue(this._current);
            _current++;
            _currentEventValue = this.getEventValue(this._current);
            //当总数已经调用完成，则不再叠加(考虑到匹配计量事件外界传入count时存在一定多余)。
            if (_current >= _count)
            {
                return;
            }
            this._taskName = message;
            this.processMessage();
        }

        /// <summary>
        /// 调试日志
        /// </summary>
        /// <param name="message"></param>
        private void PrintDebugMessage(string message)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append(message + System.Environment.NewLine);
            builder.Append("_current is:" + string.Format("{0}", this._current) + System.Environment.NewLine);
            builder.Append("_count is:" + string.Format("{0}", this._count) + System.Environment.NewLine);
            builder.Append("_tickCount is:" + string.Format("{0}", this._tickCount) + System.Environment.NewLine);
            builder.Append("_currentEventValue is:" + string.Format("{0}", this._currentEventValue) + System.Environment.NewLine);
            builder.Append("_timer.Interval is:" + string.Format("{0}", this.timer.Interval) + System.Environment.NewLine);
            builder.Append("pbProcess.Value is:" + string.Format("{0}", this.pbProcess.Value) + System.Environment.NewLine);
            Console.WriteLine(builder.ToString());
        }

        #region 向外界提供的接口

        /// <summary>
        /// 事件完成，进度条步进
        /// </summary>
        /// <param name="message">当前完成任务提示</param>
        public void Step(string message = "")
        {
            // stopWatch must run before stepBy because it weights the average by _current, which
            // stepBy increments.
            stopWatch();
            stepBy(message);
            InnerStep();
        }

        /// <summary>
        /// 开始运行进度
        /// <param name="message">当前完成任务提示</param>
        /// </summary>
        public void Start(string message = "")
        {
            this.Show();
            this._taskName = message;
            this.processMessage();
            // With _current at 0 this is the end of the first event, 100 / _count.
            this._currentEventValue = this.getEventValue(this._current);
            InnerStep();
        }

        /// <summary>
        /// 挂起
        /// </summary>
        public void HangUp()
        {
            this.Hide();
            stopWatch();
            // Treats the remaining events as a new run: with _count 10 and _current 3 this leaves
            // 6, and never less than 1. Init then resets the bar to zero.
            this._count = Math.Max(this._count - this._current - 1, 1);
            Init();

        }

        /// <summary>
        /// 恢复显示
        /// </summary>
        public void EndHangUp()
        {
            this.Show();
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        public void End()
        {
            // Stops the timer before closing so that no further ticks are queued for the form.
            this.stopWatch();
            this.timer.Close();
            this.Close();
        }
        #endregion
    }
}

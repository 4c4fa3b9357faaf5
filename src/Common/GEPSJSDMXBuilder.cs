/*
 * Generates detail records through a template base class. The static Execute creates a subclass by
 * reflection from four arguments and asks it for a record list through SynDJMX. When that list is
 * non-empty, it sets the "JSBZ" flag on the record that GetXTDJRecord returns for each entry, then
 * runs two hooks. The constructor fills the four fields before calling Init. In the base class
 * SynDJMX and GetXTDJRecord return null and the other hooks do nothing, so Execute changes nothing
 * unless a subclass overrides them.
 */
using System;
using Braletor.GSP.Core;
using System.Windows.Forms;
using Braletor.GEPS.Common;
using Braletor.GEPS.Business.Common;

namespace Braletor.GEPS.Business.Common {
	/// <summary>
	/// 节点单生成节点单明细基建类
	/// </summary>
	public class GEPSJSDMXBuilder {
		
		/// <summary>
		/// 信通单记录
		/// </summary>
		private IGSPRecordList FDJRecords;
        /// <summary>
        /// 信通单记录
        /// </summary>
        public IGSPRecordList DJRecords {
            get { return FDJRecords; }
            set { FDJRecords = value; }
        }
        /// <summary>
        /// 修改人材机参数
        /// </summary>
        private IGSPRecord FJSDRecord;
        /// <summary>
        /// 修改人材机参数
        /// </summary>
        public IGSPRecord JSDRecord {
            get { return FJSDRecord; }
            set { FJSDRecord = value; }
        }
        /// <summary>
        /// 修改人材机编辑器
        /// </summary>
        private IGSPView FModifyView;
        /// <summary>
        /// 修改人材机编辑器
        /// </summary>
        public IGSPView ModifyViewEditor {
            get { return FModifyView; }
            set { FModifyView = value; }
        }
        private IGSPView FResourceView;
        /// <summary>
        /// 库编辑器
        /// </summary>
        public IGSPView ResourceView {
            get { return FResourceView; }
            set { FResourceView = value; }
        }
        /// <summary>
        /// 生成节点单明细后可以做的操作
        /// </summary>
        protected virtual void AfterSynDJMX(IGSPRecordList ARecords) {
            
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ARecords"></param>
        public GEPSJSDMXBuilder(IGSPRecordList ARecords, IGSPRecord AJSDRecord, IGSPView AModifyView, IGSPView AResouceView) {
            FDJRecords = ARecords;
            FJSDRecord = AJSDRecord;
            FModifyView = AModifyView;
            FResourceView = AResouceView;
            // Init runs last, so an override can read all four fields. It runs inside the base
            // constructor, before the body of any subclass constructor.
            Init();
        }
        /// <summary>
        /// 执行节点单生成节点单明细操作
        /// </summary>
        /// <typeparam name="T">根据具体业务需求实现GEPSJSDMXBuilder</typeparam>
        /// <param name="ARecords">信通单记录</param>
        /// <param name="AJSDRecord">人材机修改参数记录</param>
        /// <param name="AModifyView">人材机修改编辑器，在人材机库页面上又想生成节点单明细的业务功能</param>
        /// <param name="AResouceView">库编辑器，在节点单明细页面做生成节点单明细操作（如设备租赁，节点单是新增状态）时，需要库编辑器提供计算工料机的参数：汇总系数</param>
        public static void Execute<T>(IGSPRecordList ARecords, IGSPRecord AJSDRecord, IGSPView AModifyView, IGSPView AResouceView) where T : GEPSJSDMXBuilder {
            var tmpXTDJs = default(IGSPRecordList);
            // T needs a public constructor that takes these four arguments in this order, or
            // Activator.CreateInstance throws.
            var tmpBuilder = Activator.CreateInstance(typeof(T), new object[] { ARecords, AJSDRecord, AModifyView, AResouceView }) as GEPSJSDMXBuilder;
            tmpXTDJs = tmpBuilder.SynDJMX();
            // A null result, which is the base default, ends the run with no flags set and no
            // hooks called.
            if (tmpXTDJs == null)
                return;

            // An empty list is skipped too. The order here means both hooks run after every
            // looked-up record already has JSBZ set to true.
            if (tmpXTDJs.Count > 0) {
                tmpBuilder.SetBillJSBZ(tmpXTDJs, true);
                tmpBuilder.AfterSynDJMX(tmpXTDJs);
                tmpBuilder.UpdateAfterSynDJMX(tmpXTDJs);
            }
        }
        /// <summary>
        /// 获取库记录
        /// </summary>
        /// <param name="ADJMXRecord"></param>
        /// <returns></returns>
        protected virtual IGSPRecord GetXTDJRecord(IGSPRecord ADJMXRecord) {
            // SetBillJSBZ calls SetAsBoolean on whatever this returns. A subclass that returns
            // entries from SynDJMX must return a record here for each of them.
            IGSPRecord tmpXTDJRecord = null;
            return tmpXTDJRecord;
        }
        protected virtual void Init() {
            
        }
        /// <summary>
        /// 设置库计价标志
        /// </summary>
        /// <param name="ARecords"></param>
        /// <param name="AJSBZ"></param>
        protected void SetBillJSBZ(IGSPRecordList ARecords, bool AJSBZ) {

            // Walks indices 0 to Count-1. For example, three entries mean three lookups and three
            // flag writes.
            for (var tmpIndex = 0; tmpIndex <= ARecords.Count - 1; tmpIndex++) {
                //库记录
                var tmpXTDJRecord = GetXTDJRecord(ARecords[tmpIndex]);
                // 设置库记录计价标志
                tmpXTDJRecord.SetAsBoolean("JSBZ", AJSBZ);
            }
        }
        virtual protected IGSPRecordList SynDJMX() {
            IGSPRecordList record = null;
            return record;
        }
        virtual protected void UpdateAfterSynDJMX(IGSPRecordList ARecords) {
            
        }
	}
}

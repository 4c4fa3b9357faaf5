using System;

namespace Braletor.GEPS.Business.Modules.CBKMGJ
{
    /// <summary>
    /// 公共属性类
    /// </summary>
    public class GEPSCommonProperty
    {
        /// <summary>
        /// 入账标志
        /// </summary>
        public int RZBZ {get;set;}

        /// <summary>
        /// 科目归集标志
        /// </summary>
        public int KMGJBZ {get;set;}

        /// <summary>
        /// 班组开始日期
        /// </summary>
        public DateTime? BZKSRQ {get;set;}

        /// <summary>
        /// 班组结束日期
        /// </summary>
        public DateTime? BZJSRQ {get;set;}

        /// <summary>
        /// 设置公共属性
        /// </summary>
        /// <param name="ARZBZ">入账标志</param>
        /// <param name="AKMGJBZ">科目归集标志</param>
        /// <param name="ABZKSRQ">班组开始日期</param>
        /// <param name="ABZJSRQ">班组结束日期</param>
        public void SetProperties(int ARZBZ,int AKMGJBZ,DateTime? ABZKSRQ,DateTime? ABZJSRQ)
        {
            // All four values are replaced together. A null date clears any range set before, and
            // start and end are stored as given, without checking their order.
            this.RZBZ = ARZBZ;
            this.KMGJBZ = AKMGJBZ;
            this.BZKSRQ = ABZKSRQ;
            this.BZJSRQ = ABZJSRQ;
        }        
    }

    /// <summary>
    /// 公共结构体
    /// </summary>
    public struct GEPSGJXItem
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string[] Values { get; set; }
    }
}

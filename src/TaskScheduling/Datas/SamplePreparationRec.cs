using System;
using Volo.Abp.Domain.Entities;

namespace Ixlezo.TaskScheduling.Datas
{
    /// <summary>
	/// 制样作业记录
	/// </summary>
    public class SamplePreparationRec : Entity<long>
    {

        /// <summary>
        /// 制样机编号
        /// </summary>
        public string MachineCode { get; set; }
        /// <summary>
        /// 自动取样标识
        /// </summary>
        public int AtuoSmapleFlag { get; set; }
        /// <summary>
        /// 煤样码
        /// </summary>
        public string SampleID { get; set; }
        /// <summary>
        /// 样包码
        /// </summary>
        public string PackCode { get; set; }
        /// <summary>
        /// 煤样质量
        /// </summary>
        public int ZYWeight { get; set; }
        /// <summary>
        /// 制样类型
        /// </summary>
        public int ZYType { get; set; }
        /// <summary>
        /// 煤样类型
        /// </summary>
        public int SampleType { get; set; }
        /// <summary>
        /// 煤样粒度
        /// </summary>
        public int Size { get; set; }
        /// <summary>
        /// 煤样水分
        /// </summary>
        public int Water { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 收到基水分
        /// </summary>
        public int SampleWeight { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string UserName { get; set; }
    }
}

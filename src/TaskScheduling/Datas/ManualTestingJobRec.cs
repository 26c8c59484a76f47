using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;

namespace Ixlezo.TaskScheduling.Datas
{
    /// <summary>
    /// 手工检验作业记录
    /// </summary>
    public class ManualTestingJobRec : Entity<long>
    {
        /// <summary>
        /// 化验编号
        /// </summary>
        public string TestingCode { get; set; }
        /// <summary>
        /// 检验项目
        /// </summary>
        public string TestingProject { get; set; }
        /// <summary>
        /// 化验日期
        /// </summary>
        public DateTime TestingDate { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string Operator { get; set; }
    }
}

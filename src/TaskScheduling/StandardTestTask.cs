/*
 * Holds one standard test task with its sample, test and bottle codes, sample type, task type,
 * test count, assignment and last-operation times, and audit data. It has no constructor of its
 * own, so every field is set by the caller until SetAduit records the audit.
 */
using System;
using Volo.Abp.Domain.Entities;


namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 标准化验任务
    /// </summary>
    public class StandardTestTask:Entity<long>
    {
       public string SampleCode {get;set ;}
       public string TestCode { get; set; }

       public string BottomCode { get; set; }

        public string Sampletype { get; set; }

        /// <summary>
        /// 任务类型
        /// </summary>
        public EnumTaskType TaskType{get;set;}

        public string SampeWay { get; set; }
        /// <summary>
        /// 化验次数
        /// </summary>
        public int TestCnt { get; set; }

        /// <summary>
        /// 任务分配时间
        /// </summary>
        public DateTime TaskAssgnTime { get; set; }
        /// <summary>
        /// 最后操作日期
        /// </summary>
        public DateTime LastOperTime { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public string Auditor { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime? AuditTime { get; set; }

        /// <summary>
        /// 执行状态
        /// </summary>
        public string ExecStas { get; set; }
        /// <summary>
        /// 审核
        /// </summary>
        public void SetAduit(string auditor)
        { 
            // Records the auditor with local time from DateTime.Now and sets ExecStas to the ready
            // text; LastOperTime is not changed.
            this.Auditor=auditor;   
            AuditTime=DateTime.Now;
            ExecStas="就绪";
        }

    }
}

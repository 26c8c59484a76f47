/*
 * Records one sampling and sample-preparation task: its integer type and state, start and end
 * times with an end flag, a set of related codes, the coal type, the operator and the test item
 * codes.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 采样制样任务
    /// </summary>
    public class SampleObtainTask:Entity<long>
    {
        /// <summary>
        /// 任务类型
        /// </summary>
        public int TaskType { get; set; }
        public DateTime CoalTime { get; set; }
        public int TaskState { get; set; }
        public bool TaskEndFlag { get; set; }
        public DateTime TaskStartTime { get; set; }
        /// <summary>
        /// Not nullable, so a task holds DateTime.MinValue here unless a value is assigned.
        /// </summary>
        public DateTime TaskEndTime { get; set; }
        public string CustCode { get; set; }
        public string SampleCode { get; set; }
        public string SamplePreparationCode { get; set; }
        public string AssayCode { get; set; }
        public string ExtractCode { get; set; }
        public string SeparateCode { get; set; }
        public int CoalType { get; set; }
        public string Opercode { get; set; }
        public string Opername { get; set; }
        public string[] TestItemCode { get; set; }
        public string task_remark { get; set; }
    }
}

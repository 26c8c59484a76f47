using System;
using Volo.Abp.Domain.Entities;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 自动采样条件
    /// </summary>
    public class AutoSamplingCondition:Entity<Guid>
    {

        /// <summary>
        /// 条件类型
        /// </summary>
        public int ConditionType{get;set;}
        /// <summary>
        /// 条件名称
        /// </summary>
        public string ConditionName{get;set;}
    }
}

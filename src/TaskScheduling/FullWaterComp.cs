using System;
using Volo.Abp.Domain.Entities;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 全水分比较
    /// </summary>
    public class FullWaterComp:Entity<long>
    {
        /// <summary>
        /// 类型
        /// </summary>
       public string Type {get;set; }
        /// <summary>
        /// 指标
        /// </summary>
        public string Index { get;set; }
        /// <summary>
        /// 比较值
        /// </summary>
        public decimal Value { get; set; }
    }
}

using System;
using Volo.Abp.Domain.Entities;

namespace Ixlezo.TaskScheduling.Datas
{
    /// <summary>
    /// 制样操作记录
    /// </summary>
    public class ZYOperateRecord : Entity<long>
    {
        /// <summary>
        /// 操作记录
        /// </summary>
        public string Record { get; set; }

        /// <summary>
        /// 制样机编号
        /// </summary>
        public string MachineCode { get; set; }
        /// <summary>
        /// 人脸标识
        /// </summary>
        public string PersonId { get; set; }
        /// <summary>
        /// 人名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime DateTime { get; set; }
    }
}

/*
 * Logs one operation on a received event message, linked by EventMsgRecId, with audit fields and a
 * tenant Id.
 */
using System;

using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 事件消息接操作本
    /// </summary>
    public class EventMsgRecOper : AuditedEntity<Guid>,IMultiTenant
    {
        /// <summary>
        /// EventMsgRecId pairs with this navigation as its foreign key by Entity Framework Core
        /// naming convention.
        /// </summary>
        public EventMsgRec EventMsgRec { get;set; }
        /// <summary>
        /// 接收消息Id
        /// </summary>
        public Guid EventMsgRecId { get; set; }
       
        /// <summary>
        /// 操作日志
        /// </summary>
        public string OperLog { get; set; }
        
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId {get;set;}
    }
}

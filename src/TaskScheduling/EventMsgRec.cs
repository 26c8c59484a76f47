/*
 * Stores one received event message with its full topic path, topic name, content, an operation
 * status and a tenant Id; as an audited aggregate root it also carries ABP's creation and
 * modification audit fields.
 */
using System;
using System.Text.Json;

using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 事件消息接收
    /// </summary>
    public class EventMsgRec :AuditedAggregateRoot<Guid>,IMultiTenant
    {
        /// <summary>
        /// 消息主题全路径
        /// </summary>
        public string TopicFullPath {get;set;}

        /// <summary>
        /// 消息主题名称
        /// </summary>
        public string MsgTopicName { get;set;}
        /// <summary>
        /// 消息内容
        /// </summary>
        public string MsgCont { get;set;}

        /// <summary>
        /// 事件消息操作状态
        /// </summary>
        public EnumEventMsgOperStas EventMsgOperStas {get;set;}

        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId {get;set;}

        /// <summary>
        /// Leaves EventMsgOperStas at the enum's default value.
        /// </summary>
        public EventMsgRec()
        {

        }

        /// <summary>
        /// Messages built here start as Unfetched, and TenantId is left null.
        /// </summary>
        public EventMsgRec(string topicFullPath, string msgTopicName, string msgCont)
        {
            TopicFullPath = topicFullPath;
            MsgTopicName = msgTopicName;
            MsgCont = msgCont;
            EventMsgOperStas = EnumEventMsgOperStas.Unfetched;
        }

    }
}

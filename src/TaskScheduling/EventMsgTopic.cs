/*
 * Describes one event message topic as a node in a tree linked through ParentId, Parent and
 * Children, with a code, name, full path, sort number, level index and default flag. Because it
 * implements ISoftDelete and IMultiTenant, ABP's data filters hide rows with IsDeleted set, and
 * rows of other tenants, from ordinary queries.
 */
using System;
using System.Collections.Generic;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 事件消息主题
    /// </summary>
    public class EventMsgTopic:Entity<Guid>,IMultiTenant,ISoftDelete
    {
        /// <summary>
        /// 事件消息主题编码
        /// </summary>
        public string EventMsgTopicCodg{get;set;}
        /// <summary>
        /// 事件消息主题名称
        /// </summary>
        public string EventMsgTopicName{get;set;}
        /// <summary>
        /// 主题全路径
        /// </summary>
        public string TopicFullPath{get;set;}
        
        /// <summary>
        /// 排序号
        /// </summary>
        public int Srtno{get;set;}

        /// <summary>
        /// 层级索引
        /// </summary>
        public int LvIndex{get;set;}

        /// <summary>
        /// 默认标识
        /// </summary>
        public bool DefaultFlag{get;set;}
        
        /// <summary>
        /// 父级Id
        /// </summary>
        public Guid? ParentId{get;set;}
        /// <summary>
        /// 父级
        /// </summary>
        public EventMsgTopic Parent{get;set;}
        /// <summary>
        /// 子级
        /// </summary>
        public List<EventMsgTopic> Children{get;set;}

        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId {get;set;}

        /// <summary>
        /// 删除标识
        /// </summary>
        public bool IsDeleted {get;set;}
        public EventMsgTopic()
        {

        }

        /// <summary>
        /// Sets only code, name and sort number; TopicFullPath, LvIndex, ParentId and DefaultFlag
        /// keep their defaults.
        /// </summary>
        public EventMsgTopic(string topicCodg,string eventMsgTopicName,int srtno)
        {
            EventMsgTopicCodg=topicCodg;
            EventMsgTopicName=eventMsgTopicName;
            Srtno=srtno;
        }
    }
}

using System;
using System.Collections.Generic;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

using Volo.Abp.Data;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 流程节点类WorkflowNode
    /// </summary>
    public class BizflowNode : Entity<Guid>, IMultiTenant, ISoftDelete, IHasExtraProperties
    {
        /// <summary>
        /// 业务流程ID
        /// </summary>
        public Guid BizflowConfigId { get; set; }

        /// <summary>
        /// 业务流程
        /// </summary>
        public BizflowConfig BizflowConfig { get; set; }

        /// <summary>
        /// 工作流节点编码
        /// </summary>
        public string WorkflowNodeKey { get; set; }

        /// <summary>
        /// 工作流节点名称
        /// </summary>
        public string WorkflowNodeName { get; set; }

        /// <summary>
        /// 工作流节点类型
        /// </summary>
        public EnumBizflowNodeType WorkflowNodeType { get; set; }

        /// <summary>
        /// 工作流节点序号
        /// </summary>
        public int WorkflowIndex { get; set; }

        /// <summary>
        /// 工作流节点Json格式Schema
        /// </summary>
        public string SchemaUI { get; set; }

        /// <summary>
        /// 节点执行人业务变量名称
        /// </summary>
        public string AssigneeParName { get; set; }

        /// <summary>
        /// 工作流节点参与者业务变量名称
        /// </summary>
        public string CaudidateUsersParName { get; set; }

        /// <summary>
        /// 工作流节点候选组业务变量名称
        /// </summary>
        public string CaudidateGroupsParName { get; set; }

        /// <summary>
        /// 工作流节点执行人默认值
        /// </summary>
        public string[] AssigneeDefValues { get; set; }

        /// <summary>
        /// 工作流节点参与者默认值
        /// </summary>
        public string[] CandidateUsersDefValues { get; set; }

        /// <summary>
        /// 工作流节点候选组默认值
        /// </summary>
        public string[] CandidateGroupsDefValues { get; set; }

        /// <summary>
        /// 元件
        /// </summary>
        public string Component { get; set; }

        /// <summary>
        /// 生效标识 
        /// </summary>
        public bool ValiFlag { get; set; }

        /// <summary>
        /// 可审核
        /// </summary>

        public bool CanAuditFlag { get; set; }

        /// <summary>
        /// 可撤回
        /// </summary>

        public bool CanRejectFlag { get; set; }

        /// <summary>
        /// 可编辑
        /// </summary>

        public bool CanEditFlag { get; set; }

        /// <summary>
        /// 租户ID
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <inheritdoc/>

        public ExtraPropertyDictionary ExtraProperties { get; set; }

        public List<BizflowNodeAssocCandidateUser> BizflowNodeAssocCandidateUsers { get; set; }


        public BizflowNode()
        {
            ExtraProperties = new ExtraPropertyDictionary();
        }

        public BizflowNode(Guid workflowTypeId, string workflowModelId, string processNodeName, EnumBizflowNodeType workflowNodeType)
        {
            BizflowConfigId = workflowTypeId;
            WorkflowNodeKey = workflowModelId;
            WorkflowNodeName = processNodeName;
            WorkflowNodeType = workflowNodeType;
            ExtraProperties = new ExtraPropertyDictionary();
        }
    }
}

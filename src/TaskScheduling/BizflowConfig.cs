/*
 * A tenant-scoped, soft-deletable business flow type: it binds a business code and name to a
 * workflow model key and name, a provider type and key, an enabled flag and its list of
 * BizflowNode entries. Extra properties hold any added fields. Both constructors create
 * ExtraProperties, so it is never null right after construction. Every other member keeps its
 * default: ValiFlag is false and BizflowNodes is null.
 */
using System;
using System.Collections.Generic;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using Volo.Abp.Data;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 流程类别定义类 WorkflowConfig
    /// </summary>
    public class BizflowConfig : Entity<Guid>, IMultiTenant, ISoftDelete, IHasExtraProperties
    {
        /// <summary>
        /// 业务流程类型名称
        /// </summary>
        public string BizflowName { get; set; }

        /// <summary>
        /// 业务流程类型代码
        /// </summary>
        public string BizflowCode { get; set; }

        /// <summary>
        /// 工作流模型Key
        /// </summary>
        public string WorkflowModelKey { get; set; }


        /// <summary>
        /// 工作流模型名称
        /// </summary>
        public string WorkflowModelName { get; set; }

        /// <summary>
        /// 工作流提供程序类型
        /// </summary>
        public EnumWorkflowTypeProvider WorkflowTypeProvider { get; set; }

        /// <summary>
        /// 工作流提供程序标识
        /// </summary>
        public string ProviderKey { get; set; }

        /// <summary>
        /// 工作流类型包括的流程节点
        /// </summary>
        public List<BizflowNode> BizflowNodes { get; set; }

        /// <summary>
        /// 设置当前业务流程类型是否生效 
        /// </summary> 
        public bool ValiFlag { get; set; }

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

        /// <summary>
        /// The arguments fill WorkflowModelKey and WorkflowModelName, not BizflowCode or
        /// BizflowName, which stay null.
        /// </summary>
        public BizflowConfig(string processTypeCodg, string processTypeName)
        {
            WorkflowModelKey = processTypeCodg;
            WorkflowModelName = processTypeName;
            ExtraProperties = new ExtraPropertyDictionary();
        }

        /// <summary>
        /// Leaves every member except ExtraProperties at its default value.
        /// </summary>
        public BizflowConfig()
        {
            ExtraProperties = new ExtraPropertyDictionary();
        }
    }
}

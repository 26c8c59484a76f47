using Volo.Abp.Data;
namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 工作流实例 移动端使用的
    /// </summary>
    public class WorkflowInstance : IHasExtraProperties
    {
        /// <summary>
        /// 流程实例ID
        /// </summary>
        public string? Id { get; set; }

        /// <summary>
        /// 流程模型Key
        /// </summary>
        public string? WorkflowModelKey { get; set; }

        /// <summary>
        /// Activity工作流实例ID
        /// </summary>
        public string? ProcessInstanceId { get; set; }

        /// <summary>
        /// 流程实例名称
        /// </summary>
        public string? WorkflowInstanceName { get; set; }

        /// <summary>
        /// 流程摘要
        /// </summary>
        public string? WorkflowInstanceContdesc { get; set; }

        /// <summary>
        /// 流程开始时间
        /// </summary>
        public string? Begintime { get; set; }

        /// <summary>
        /// 流程节点ID
        /// </summary>
        public string? CurrNodeCodg { get; set; }

        /// <summary>
        /// 流程节点名称
        /// </summary>
        public string? CurrNodeName { get; set; }

        /// <summary>
        /// 流程实例状态
        /// </summary>
        public EnumWorkflowInstanceStas WorkflowInstanceStas { get; set; }

        /// <summary>
        /// 流程结束时间
        /// </summary>
        public string? Fintime { get; set; }

        /// <inheritdoc/>

        public virtual ExtraPropertyDictionary ExtraProperties { get; protected set; }

        public WorkflowInstance()
        {
            ExtraProperties = new ExtraPropertyDictionary();
        }
    }
}

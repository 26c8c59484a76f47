using System;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 工作流模型
    /// </summary>
    public class WorkflowModel
    {

        /// <summary>
        /// 工作流模型Id
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// 工作流模型Key
        /// </summary>
        public string? WorkflowModelKey { get; set; }

        /// <summary>
        /// 工作流模型名称
        /// </summary>
        public string WorkflowModelName { get; private set; }

        /// <summary>
        /// 工作流模型版本
        /// </summary>
        public int Version { get; private set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; private set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public string? LastUpdateTime { get; set; }

        /// <summary>
        /// 工作流模型状态
        /// </summary>
        public EnumWorkflowModelStas? WorkflowModelStas { get; set; }

        /// <summary>
        /// 工作流模型部署Id
        /// </summary>
        public string? DeploymentId { get; set; }

        /// <summary>
        /// 工作流模型部署Key
        /// </summary>
        public string? DeployKey { get; set; }

        /// <summary>
        /// 元素额外值
        /// </summary>

        public string? EditorSourceExtraValueId { get; set; }

        /// <summary>
        /// 元素值
        /// </summary>

        public string? EditorSourceValueId { get; set; }


        public WorkflowModel(string id, string name, int version, string createTime)
        {
            Id = id;
            WorkflowModelKey=id;
            WorkflowModelName = name;
            Version = version;
            CreateTime = createTime;
        }
    }
}

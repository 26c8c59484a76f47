using System.Collections.Generic;

namespace Ixlezo.TaskScheduling
{
    public class WorkflowTodoTask
    {

        /// <summary>
        /// 任务实例ID
        /// </summary>
        public string? Id { get; set; }

        /// <summary>
        /// 任务名称
        /// </summary>
        public string? TaskName { get; set; }

        /// <summary>
        /// 流程开始时间
        /// </summary>
        public string? ProcessStartTime { get; set; }


        /// <summary>
        /// 流程变量
        /// </summary>
        public Dictionary<string, object> VariableMap { get; set; }

        /// <summary>
        /// 工作流模型名称
        /// </summary>
        public string? ModelName { get; set; }

        /// <summary>
        /// 暂停状态
        /// </summary>
        public int SuspensionCode { get; set; }

        /// <summary>
        /// 暂停状态编值
        /// </summary>
        public string? SuspensionState { get; set; }

        /// <summary>
        /// 工作流模型Id
        /// </summary>
        public string? ModelId { get; set; }


        /// <summary>
        /// 工作流ActivityTaskId
        /// </summary>
        public string? TaskId { get; set; }

        /// <summary>
        /// WorkflowInstanceId
        /// </summary>
        public string? ProcessInstanceId { get; set; }

    }
}

/*
 * Declares the workflow operations that the example's commands call: listing, deleting, deploying
 * and activating models, starting and advancing process instances, listing a user's pending tasks,
 * and listing instances by state. Five of its ten methods return WorkflowInstanceStas, and
 * GetProcessInstance is overloaded with and without a time range.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 工作流管理 (implemented by ActiviWorkflowManager)
    /// </summary>
    public interface IWorkflowManager
    {
        /// <summary>
        /// status is nullable; Program passes null when no STATUS is given.
        /// </summary>
        Task<List<WorkflowModel>> GetWorkflowModel(int? status);

        Task<WorkflowInstanceStas> DeleteWorkflowModel(string id);

        Task<WorkflowInstanceStas> DeployWorkflowModel(string id, string workflowName);

        Task<WorkflowInstanceStas> ActivateWorkflowModel(string deploymentKey);

        Task<List<WorkflowInstance>> GetProcessInstance(string startTime, string endTime, EnumWorkflowInstanceStas status);

        Task<List<WorkflowTodoTask>> GetTodoTask(string userId);

        Task<WorkflowInstanceStas> StartWorkflowInstance(string processDefinitionId, Dictionary<string, List<string>> assocUsers, string startId, Dictionary<string, object> bizPars);

        Task<WorkflowInstanceStas> ExecWorkflowInstance(string processInstanceId, string userId, Dictionary<string, object> bizPars);

        Task<List<WorkflowInstance>> GetProcessInstance(EnumWorkflowInstanceStas status);

        Task<string> FinishWorkflowInstance(string workflowInstanceId, string userId);
    }
}

/*
 * Calls a remote workflow service over HTTP to list, delete, deploy and activate process models,
 * and to start, approve and list process instances and pending tasks. Each method makes its own
 * client from the factory, builds a URL under _baseUrl, sends a GET or a JSON POST, and maps the
 * reply. Command calls return a WorkflowInstanceStas: on HTTP 200 the raw body goes into Msg and
 * Code stays 0, and on any other status Code is -1 and Msg is the reason phrase. Query calls
 * return an empty list unless the status is 200. The only shared state is the base URL, which is
 * fixed once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Volo.Abp.Domain.Services;
using System.Transactions;
using Dapper;
using Microsoft.Extensions.Configuration;

namespace Ixlezo.TaskScheduling
{
    public class ActiviWorkflowManager : DomainService, IWorkflowManager
    {

        private readonly IHttpClientFactory _httpClientFactory;
        /// <summary>
        /// Default root for every request. Each method appends a path that starts with a slash,
        /// such as "/flow/deploy", so the value should not end with one.
        /// </summary>
        private string _baseUrl = "http://203.0.113.10:8084/workflow"; //Activity的根路径

        public ActiviWorkflowManager(IHttpClientFactory httpClientFactory, IConfiguration configuration)
        {
            _httpClientFactory = httpClientFactory;
            // The "Workflow:BaseUrl" setting replaces the default when present. `??` only tests
            // for null, so a configured empty value is still used as it stands.
            _baseUrl = configuration["Workflow:BaseUrl"] ?? _baseUrl;
        }


        public async Task<List<WorkflowModel>> GetWorkflowModel(int? status)
        {
            var result = new List<WorkflowModel>();

            // A new client comes from the factory on each call. No client is held in a field.
            var httpClient = _httpClientFactory.CreateClient();
            // /flow/actremodel 已经发布的模型
            // /flow/isdeloy  已经部署的模型
            // /flow/notdeloy 未部署
            var requestUri = string.Empty;
            // A null status, or any value other than the two matched members, falls back to the
            // published-model list, /flow/actremodel.
            if (status.HasValue)
            {
                switch (status.Value)
                {
                    case (int)EnumWorkflowModelStas.已部署:
                        requestUri = $"{_baseUrl}/flow/isdeloy";
                        break;
                    case (int)EnumWorkflowModelStas.未部署:
                        requestUri = $"{_baseUrl}/flow/notdeloy";
                        break;
                    default:
                        requestUri = $"{_baseUrl}/flow/actremodel";
                        break;
                }
            }
            else
            {
                requestUri = $"{_baseUrl}/flow/actremodel";
            }
            

            // Transport failures and timeouts are not caught here, so they propagate to the
            // caller.
            var response = await httpClient.GetAsync(requestUri).ConfigureAwait(false);
            // Only exactly 200 counts as success. A 204 or any other 2xx also yields the empty
            // list.
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                //请求返回的是Json格式的数据
                var processModels = await response.Content.ReadFromJsonAsync<List<ActiviProcessModel>>().ConfigureAwait(false);

                foreach (var item in processModels)
                {
                    // The WorkflowModel constructor also copies id_ into WorkflowModelKey, so the
                    // key and the Id start out equal.
                    var wfMdl = new WorkflowModel(item.id_, item.name_, item.version_, item.create_TIME_);
                    wfMdl.LastUpdateTime = item.last_UPDATE_TIME_;
                    // A missing suspension state maps to enum value 0. Any other number is cast
                    // with no range check, so a value with no matching member is kept as a bare
                    // number.
                    wfMdl.WorkflowModelStas = (EnumWorkflowModelStas)(item.suspension_STATE_.HasValue ? item.suspension_STATE_.Value : 0);
                    wfMdl.DeploymentId = item.definition_Id_;
                    wfMdl.DeployKey = item.deploy_KEY_;
                    wfMdl.EditorSourceExtraValueId = item.editor_SOURCE_EXTRA_VALUE_ID_;
                    wfMdl.EditorSourceValueId = item.editor_SOURCE_VALUE_ID_;
                    result.Add(wfMdl);
                }
            }

            return result;
        }

        /// <summary>
        /// 根据流程模型ID物理删除模型
        /// </summary>
        /// <returns></returns>
        public async Task<WorkflowInstanceStas> DeleteWorkflowModel(string id)
        {
            var result = new WorkflowInstanceStas();

            var httpClient = _httpClientFactory.CreateClient();
            var requestUri = $"{_baseUrl}/flow/deleteModel";
            //post有参数
            var para = new
            {
                modelId = id
            };

            // PostAsJsonAsync uses System.Text.Json web defaults, so the body is
            // {"modelId":"<id>"}.
            var response = await httpClient.PostAsJsonAsync(requestUri, para).ConfigureAwait(false);
            // On 200, Msg holds the service's raw response text, unparsed, and Code keeps its
            // default of 0.
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                //请求返回的是Json格式的数据
                result.Msg = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
            else
            {
                // -1 is the only failure code these methods set. Callers tell success from failure
                // by Code and not by Msg.
                result.Code = -1;
                result.Msg = response.ReasonPhrase;
            }

            return result;
        }


        /// <summary>
        /// 部署流程模型
        /// </summary>
        /// <returns></returns>
        public async Task<WorkflowInstanceStas> DeployWorkflowModel(string id, string workflowName)
        {
            var result = new WorkflowInstanceStas();

            var httpClient = _httpClientFactory.CreateClient();
            var requestUri = $"{_baseUrl}/flow/deploy";
            //post有参数
            var para = new
            {
                modelId = id,
                 Key = workflowName
            };

            // Web-default camel casing turns the property Key into "key", so the body sent is
            // {"modelId":"...","key":"<workflowName>"}.
            var response = await httpClient.PostAsJsonAsync(requestUri, para).ConfigureAwait(false);
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                //请求返回的是Json格式的数据
                result.Msg = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
            else
            {
                result.Code = -1;
                result.Msg = response.ReasonPhrase;
            }

            return result;
        }

        /// <summary>
        /// 已部署未激活-》已激活
        /// </summary>
        /// <param name="deploymentKey"></param>
        /// <returns></returns>
        public async Task<WorkflowInstanceStas> ActivateWorkflowModel(string deploymentKey)
        {
            var result = new WorkflowInstanceStas();

            var httpClient = _httpClientFactory.CreateClient();
            // Sends the deployment key as {"key":"..."} to /flow/activateOrPend. Success and
            // failure are mapped the same way as in the deploy and delete calls.
            var requestUri = $"{_baseUrl}/flow/activateOrPend";
            //请求Body
            var para = new
            {
                Key = deploymentKey
            };

            //发送请求
            var response = await httpClient.PostAsJsonAsync(requestUri, para).ConfigureAwait(false);
            //处理响应
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                //请求返回的是Json格式的数据
                result.Msg = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
            else
            {
                result.Code = -1;
                result.Msg = response.ReasonPhrase;
            }

            return result;
        }

        /// <summary>
        /// 流程实例监控-》移动端调用的
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public async Task<List<WorkflowInstance>> GetProcessInstance(string startTime, string endTime, EnumWorkflowInstanceStas status)
        {
            // Unlike the other overload, this one sends the date range in a JSON body on a GET
            // request. The instance-to-summary mapping is otherwise the same.
            var workflowInstance = new List<WorkflowInstance>();

            var httpClient = _httpClientFactory.CreateClient();
            var requestUri = string.Empty;
            //已激活
            // /monitor/queryactive
            //已挂起：
            // /monitor/querypend
            //完成
            // /monitor/completed
            switch (status)
            {
                // Any status other than the three matched members falls back to the
                // active-instance list.
                case EnumWorkflowInstanceStas.已激活:
                    requestUri = $"{_baseUrl}/monitor/queryactive";
                    break;
                case EnumWorkflowInstanceStas.已挂起:
                    requestUri = $"{_baseUrl}/monitor/querypend";
                    break;
                case EnumWorkflowInstanceStas.已完成:
                    requestUri = $"{_baseUrl}/monitor/completed";
                    break;
                default:
                    requestUri = $"{_baseUrl}/monitor/queryactive";
                    break;
            }

            //stratTime:开始时间
            //endTime 结束时间
            var para = new
            {
                starTime = startTime,
                endTime = endTime,
            };

            var requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri);
            // Newtonsoft keeps the anonymous property names as declared, so the body is
            // {"starTime":...,"endTime":...}.
            requestMessage.Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(para), Encoding.GetEncoding("UTF-8"), "application/json");

            var response = await httpClient.SendAsync(requestMessage).ConfigureAwait(false);
            // Non-200 replies return the empty list with no error detail.
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                //请求返回的是Json格式的数据
                var processInstances = await response.Content.ReadFromJsonAsync<List<ActivitiProcessInstance>>().ConfigureAwait(false);
                foreach (var item in processInstances)
                {
                    var wfInstance = new WorkflowInstance();

                    //流程实例ID
                    wfInstance.Id = item.id;
                    //ProcessInstance对象下的id
                    wfInstance.ProcessInstanceId = item.ProcessInstanceId;
                    //流程实例开始时间
                    wfInstance.Begintime = item.processStartTime;
                    //流程实例最后一次更新时间
                    wfInstance.Fintime = item.processEndTime;
                    //流程模型ID
                    wfInstance.WorkflowModelKey = item.modelId;
                    //流程模型名称
                    wfInstance.WorkflowInstanceName = item.modelName;
                    wfInstance.WorkflowInstanceContdesc = Newtonsoft.Json.JsonConvert.SerializeObject(item.variableMap);

                    //流程实例业务变量拼接
                    var sb = new StringBuilder();
                    foreach (var item2 in item.variableMap)
                    {
                        var fieldKey = item2.Key;
                        // The cast holds when the map's values are typed as object and read by
                        // System.Text.Json, which boxes each one as a JsonElement. Any other
                        // runtime type would throw InvalidCastException.
                        var propValueJsonElement = (JsonElement)item2.Value;

                        //根据流水定义的业务类型属性 -》取业务变量中文名
                        var bizTypSchema = new List<WorkflowTypeStColumn>();//选择流程类型时获取的动态表头columns
                        var bizInsTypSchema = bizTypSchema.FirstOrDefault(w => w.Index == fieldKey);
                        if (bizInsTypSchema != null)
                        {
                            sb.Append(bizInsTypSchema.Title);
                        }
                        else
                        {
                            sb.Append(fieldKey);
                        }
                        // The full-width colon separates the label from the value in the summary
                        // text.
                        sb.Append("：");


                        // Array values are flattened, with each element preceded by a space. For
                        // example, key "days" with [1,2] becomes "days： 1 2 " plus a newline. A
                        // JSON string's ToString gives the text without quotes.
                        if (propValueJsonElement.ValueKind == System.Text.Json.JsonValueKind.Array)
                        {
                            foreach (var jsonItem in propValueJsonElement.EnumerateArray())
                            {
                                sb.Append(" ");
                                sb.Append(jsonItem.ToString());
                            }
                        }
                        else
                        {
                            sb.Append(propValueJsonElement.ToString());
                        }

                        // Each variable ends with a space and a newline. The status-only overload
                        // ends each one with "。" instead.
                        sb.AppendLine(" ");
                    }
                    // The summary lines replace the JSON text assigned to WorkflowInstanceContdesc
                    // earlier in the loop.
                    wfInstance.WorkflowInstanceContdesc = sb.ToString();

                    //流程实例节点ID
                    wfInstance.CurrNodeCodg = item.taskId;
                    //流程实例节点名称ID
                    wfInstance.CurrNodeName = item.taskName;
                    //流实例状态
                    wfInstance.WorkflowInstanceStas = (EnumWorkflowInstanceStas)item.suspensionCode;

                    workflowInstance.Add(wfInstance);
                }
            }
            return workflowInstance;
        }



        /// <summary>
        /// 代办任务获取
        /// </summary>
        /// <param name="userId">用户名</param>
        /// <returns></returns>
        public async Task<List<WorkflowTodoTask>> GetTodoTask(string userId)
        {
            // Stays the empty list returned when the service answers with anything but 200.
            var processInstances = new List<WorkflowTodoTask>();

            var httpClient = _httpClientFactory.CreateClient();

            var requestUri = $"{_baseUrl}/audit/notaudit";
            var para = new
            {
                userid = userId
            };

            var requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri);
            // The user id travels in a JSON body {"userid":"..."} on a GET request.
            requestMessage.Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(para), Encoding.GetEncoding("UTF-8"), "application/json");

            var response = await httpClient.SendAsync(requestMessage).ConfigureAwait(false);
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                //请求返回的是Json格式的数据
                processInstances = await response.Content.ReadFromJsonAsync<List<WorkflowTodoTask>>().ConfigureAwait(false);
            }
            return processInstances;
        }

        /// <summary>
        /// 启动流程实例
        /// </summary>
        /// <param name="processDefinitionId">流程定义ID</param>
        /// <param name="assocUsers">审批人,根据业务类型的节点定义分别提供</param>
        /// <param name="startId">配置</param>
        /// <param name="bizPars">业务变量</param>
        /// <returns></returns>
        public async Task<WorkflowInstanceStas> StartWorkflowInstance(string processDefinitionId, Dictionary<string, List<string>> assocUsers, string startId, Dictionary<string, object> bizPars)
        {
            var res = new WorkflowInstanceStas();
            var httpClient = _httpClientFactory.CreateClient();

            var requestUri = $"{_baseUrl}/application/start";
            // Dictionary keys are written exactly as given, because web defaults set no dictionary
            // key policy. The keys are startId, processDefinitionId, groupCode and
            // businessVariables.
            var para = new Dictionary<string, object>();
            para.Add("startId", startId);
            para.Add("processDefinitionId", processDefinitionId);
            // groupCode carries assocUsers, a map from a name to its list of user ids, as a nested
            // JSON object.
            para.Add("groupCode", assocUsers);
            para.Add("businessVariables", bizPars);

            var response = await httpClient.PostAsJsonAsync(requestUri, para).ConfigureAwait(false);
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                //请求返回的是Json格式的数据
                res.Msg = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Success leaves Code at 0, so callers check Code before reading Msg as a result.
                return res;
            }
            else
            {
                res.Code = -1;
                res.Msg = response.ReasonPhrase;
                return res;
            }
        }

        /// <summary>
        /// 审批流程实例/节点审批
        /// </summary>
        /// <param name="processInstanceId">流程定义ID</param>
        /// <param name="userId">审批人,根据业务类型的节点定义分别提供</param>
        /// <param name="bizPars">业务变量</param>
        /// <returns></returns>
        public async Task<WorkflowInstanceStas> ExecWorkflowInstance(string processInstanceId, string userId, Dictionary<string, object> bizPars)
        {
            var res = new WorkflowInstanceStas();
            var httpClient = _httpClientFactory.CreateClient();

            // Posts the instance id, the user as workId, and the business variables to
            // /monitor/claimTask.
            var requestUri = $"{_baseUrl}/monitor/claimTask";
            var para = new Dictionary<string, object>();
            para.Add("processinstanceid", processInstanceId);
            para.Add("workId", userId);
            para.Add("businessVariables", bizPars);

            var response = await httpClient.PostAsJsonAsync(requestUri, para).ConfigureAwait(false);
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                //请求返回的是Json格式的数据
                res.Msg = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return res;
            }
            else
            {
                res.Code = -1;
                res.Msg = response.ReasonPhrase;
                return res;
            }
        }


        /// <summary>
        /// 流程实例监控-》移动端调用的
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public async Task<List<WorkflowInstance>> GetProcessInstance(EnumWorkflowInstanceStas status)
        {
            // Same flow as the date-range overload, except the request is a plain GET with no
            // body.
            var workflowInstance = new List<WorkflowInstance>();

            var httpClient = _httpClientFactory.CreateClient();
            var requestUri = string.Empty;
            //已激活
            // /monitor/queryactive
            //已挂起：
            // /monitor/querypend
            //完成
            // /monitor/completed
            switch (status)
            {
                case EnumWorkflowInstanceStas.已激活:
                    requestUri = $"{_baseUrl}/monitor/queryactive";
                    break;
                case EnumWorkflowInstanceStas.已挂起:
                    requestUri = $"{_baseUrl}/monitor/querypend";
                    break;
                case EnumWorkflowInstanceStas.已完成:
                    requestUri = $"{_baseUrl}/monitor/completed";
                    break;
                default:
                    requestUri = $"{_baseUrl}/monitor/queryactive";
                    break;
            }

            // No body is sent, so the service decides the range of instances returned.
            var response = await httpClient.GetAsync(requestUri).ConfigureAwait(false);
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                //请求返回的是Json格式的数据
                var processInstances = await response.Content.ReadFromJsonAsync<List<ActivitiProcessInstance>>().ConfigureAwait(false);
                foreach (var item in processInstances)
                {
                    var wfInstance = new WorkflowInstance();

                    //流程实例ID
                    wfInstance.Id = item.id;
                    //ProcessInstance对象下的id
                    wfInstance.ProcessInstanceId = item.ProcessInstanceId;
                    //流程实例开始时间
                    wfInstance.Begintime = item.processStartTime;
                    //流程实例最后一次更新时间
                    wfInstance.Fintime = item.processEndTime;
                    //流程模型ID
                    wfInstance.WorkflowModelKey = item.modelId;
                    //流程模型名称
                    wfInstance.WorkflowInstanceName = item.modelName;
                    wfInstance.WorkflowInstanceContdesc = Newtonsoft.Json.JsonConvert.SerializeObject(item.variableMap);

                    //流程实例业务变量拼接
                    var sb = new StringBuilder();
                    foreach (var item2 in item.variableMap)
                    {
                        var fieldKey = item2.Key;
                        var propValueJsonElement = (JsonElement)item2.Value;

                        //根据流水定义的业务类型属性 -》取业务变量中文名
                        var bizTypSchema = new List<WorkflowTypeStColumn>();//选择流程类型时获取的动态表头columns
                        var bizInsTypSchema = bizTypSchema.FirstOrDefault(w => w.Index == fieldKey);
                        if (bizInsTypSchema != null)
                        {
                            sb.Append(bizInsTypSchema.Title);
                        }
                        else
                        {
                            sb.Append(fieldKey);
                        }
                        sb.Append("：");


                        if (propValueJsonElement.ValueKind == System.Text.Json.JsonValueKind.Array)
                        {
                            foreach (var jsonItem in propValueJsonElement.EnumerateArray())
                            {
                                sb.Append(" ");
                                sb.Append(jsonItem.ToString());
                            }
                        }
                        else
                        {
                            sb.Append(propValueJsonElement.ToString());
                        }

                        // Each variable line ends with "。" followed by a newline.
                        sb.AppendLine("。");
                    }
                    wfInstance.WorkflowInstanceContdesc = sb.ToString();

                    //流程实例节点ID
                    wfInstance.CurrNodeCodg = item.taskId;
                    //流程实例节点名称ID
                    wfInstance.CurrNodeName = item.taskName;
                    //流实例状态
                    wfInstance.WorkflowInstanceStas = (EnumWorkflowInstanceStas)item.suspensionCode;
                    
                    workflowInstance.Add(wfInstance);
                }
            }
            return workflowInstance;
        }


        /// <summary>
        /// 审批流程实例/节点审批
        /// </summary>
        /// <param name="workflowInstanceId">流程实例ID</param>
        /// <param name="userId">审批人,根据业务类型的节点定义分别提供</param>
        /// <returns></returns>
        public async Task<string> FinishWorkflowInstance(string workflowInstanceId, string userId)
        {
            var httpClient = _httpClientFactory.CreateClient();

            // Uses the same /monitor/claimTask endpoint as ExecWorkflowInstance, but the body has
            // no businessVariables.
            var requestUri = $"{_baseUrl}/monitor/claimTask";
            var para = new
            {
                processinstanceid = workflowInstanceId,
                workId = userId
            };

            var response = await httpClient.PostAsJsonAsync(requestUri, para).ConfigureAwait(false);
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                //请求返回的是Json格式的数据
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
            // Failure is signalled only by an empty string. The status code and reason phrase are
            // dropped.
            return string.Empty;
        }

    }
}

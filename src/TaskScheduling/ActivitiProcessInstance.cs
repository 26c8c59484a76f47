/*
 * Carries one running process instance: its Ids, task name and Id, model Id and name, start and
 * end times as text, a suspension code and state, and a map of process variables by name.
 */
using System;
using System.Collections.Generic;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// Activiti流程实例
    /// </summary>
    public class ActivitiProcessInstance
    {
        public string id{get;set;}
        public string taskName{get;set;}
        public string processStartTime{get;set;}
        public string modelId {get;set;}
        public string modelName{get;set;}
        public string taskId{get;set;}
        public string ProcessInstanceId{get;set;}
        public int suspensionCode{get;set;}
        public string suspensionState {get;set;}
        public string processEndTime {get;set;}

        public Dictionary<string, Object>  variableMap {get;set;}
    }
}

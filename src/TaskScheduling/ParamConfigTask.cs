/*
 * Records one job that changes a parameter setting: the new value, the job type, who asked for it
 * and when, plus the returned status, message and execution time. The constructor stamps the
 * request, and SetPropertyKey then names the setting the job targets.
 */
using System;

using Volo.Abp.Domain.Entities;


namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 参数配置作业
    /// </summary>
    public class ParamConfigTask:Entity<long>
    {

        public string TaskContdesc{get;set;}

        public string  PropertyKey{get;set;}

        public string PropertyValue{get;set;}

        public int TaskType{get;set;}

        /// <summary>
        /// 操作人
        /// </summary>
        public string OperatorName { get; set; }

        

        /// <summary>
        /// 任务返回状态
        /// </summary>
        public int TaskStas { get; set; }

        /// <summary>
        /// 任务返回消息
        /// </summary>
        public string TaskMsg { get; set; }

       /// <summary>
       /// 操作时间
       /// </summary>
        public DateTime OperationTime { get; set; }

        /// <summary>
        /// 执行时间
        /// </summary>
        public DateTime? ExecTime { get; set; }
        public ParamConfigTask()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ParamConfigTask(int taskType, string propertyValue, string operatorName)
        {
           
            // TaskStas stays 0, ExecTime stays null and PropertyKey stays unset until
            // SetPropertyKey is called.
            PropertyValue = propertyValue;
            TaskType = taskType;
            OperatorName = operatorName;
           
            // TaskMsg starts as a single dash rather than null, and OperationTime takes local time
            // from DateTime.Now.
            TaskMsg = "-";
            OperationTime = DateTime.Now;
        }

        /// <summary>
        /// 设置参数编码
        /// </summary>
        public void SetPropertyKey(string propertyKey)
        {
            this.PropertyKey = propertyKey;
        }
    }
}

/*
 * Tracks one sample-preparation task under a caller-chosen string Id. The constructor creates it
 * in automatic mode and ready state, and ReSet reuses the same row for a new sample code.
 */
using System;

using Volo.Abp.Domain.Entities;


namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 制样任务
    /// </summary>
    public class SamplePreparationTask:Entity<string>
    {
      
        public string SampleCode{get;set;}

        public DateTime TaskAssgnTime{get;set;}


        public string SampeWay{get;set;}
        public DateTime? TaskRecptTime{get;set;}

        public DateTime LastOperTime{get;set;}

        public string ExecStas{get;set;}
      
        public SamplePreparationTask()
        {

        }

        public SamplePreparationTask(string id,string sampleCode)
        {

            this.Id=id;
            this.SampleCode=sampleCode;
            SampeWay="自动";
            // The chained assignment gives LastOperTime and TaskAssgnTime the exact same
            // timestamp.
            this.LastOperTime=this.TaskAssgnTime=DateTime.Now;
            this.ExecStas="就绪";
        }

        /// <summary>
        /// SampeWay and TaskRecptTime keep their previous values.
        /// </summary>
        public void ReSet(string sampleCode)
        {
            SampleCode=sampleCode;
            this.LastOperTime=this.TaskAssgnTime=DateTime.Now;
            this.ExecStas="就绪";
        }
    }
}

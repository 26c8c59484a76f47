/*
 * Holds one laboratory test task for a sample: sample, test and bottle codes, sample type, number
 * of tests, test items and a manual flag. It also holds assignment, receipt and last-operation
 * times and an execution status. The constructor fills everything except TaskRecptTime, which
 * stays null, and sets the ready status.
 */
using System;

using Volo.Abp.Domain.Entities;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 化验任务
    /// </summary>
    public class SampleTestTask:Entity<long>
    {

        public string SampleCode{get;set;}

        
        public string TestCode{get;set;}

        public string BottomCode{get;set;}

        public string SampleType{get;set;}
        /// <summary>
        /// 化验次数
        /// </summary>
        public int TestCnt{get;set;}

        public DateTime TaskAssgnTime{get;set;}
        /// <summary>
        /// 任务接收时间
        /// </summary>
        public DateTime? TaskRecptTime{get;set;}
        /// <summary>
        /// 最后操作日期
        /// </summary>
        public DateTime LastOperTime{get;set;}

        /// <summary>
        /// 执行状态
        /// </summary>
        public string ExecStas{get;set;}
        

        /// <summary>
        /// 化验项目
        /// </summary>
        public string TestItems{get;set;}

        public int ManualFlag{get;set;}
        /// <summary>
        /// Leaves all fields at their defaults, with ExecStas null.
        /// </summary>
        public SampleTestTask()
        {

        }

        public SampleTestTask(string sampleCode,string testCode,string bottomCode,string sampletype,int testCnt,string testItems,int manualFlag)
        {
            this.SampleCode=sampleCode;
            this.TestCode=testCode;
            this.BottomCode=bottomCode;
            this.SampleType=sampletype;
            TestCnt=testCnt;

            // DateTime.Now is read twice, so TaskAssgnTime and LastOperTime can differ by a few
            // ticks.
            this.TaskAssgnTime=DateTime.Now;
            this.LastOperTime=DateTime.Now;
            ExecStas="就绪";
            TestItems=testItems;
            ManualFlag=manualFlag;
        }
    }
}

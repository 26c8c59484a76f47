/*
 * Stores one sample-preparation plan parameter as a name and value pair under a string Id.
 */
using Volo.Abp.Domain.Entities;


namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 制样方案
    /// </summary>
    public class SamplePreparationPlan:Entity<string>
    {
        public string ParName{get;set;}
        public string ParValue{get;set;}
    }
}

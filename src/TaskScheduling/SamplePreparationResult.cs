/*
 * Stores the outcome of one sample preparation keyed by a string Id. It holds the method and
 * equipment, the start and optional end time, the codes and weights of the 61, 62, 31, 21 and 22
 * sample bottles, the total coal sample weight, and reject weights at 6 mm, 3 mm and 0.2 mm.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 制样结果
    /// </summary>
    public class SamplePreparationResult:Entity<string>
    {
        public string SampeWay { get; set; }
        public string SampeEqp { get; set; }
        public DateTime Begtime { get; set; }
        /// <summary>
        /// Null while the preparation has no end time.
        /// </summary>
        public DateTime? Endtime { get; set; }

        //61/62盛样瓶
        public string BottomCode61 { get; set; }
        public float Weight61Bottles { get; set; }
        public string BottomCode62 { get; set; }
        public float Weight62Bottles { get; set; }

        //31盛样瓶
        public string BottomCode31 { get; set; }
        public float Weight31Bottles { get; set; }

        //21/22盛样瓶
        public string BottomCode21 { get; set; }
        public float Weight21Bottles { get; set; }
        public string BottomCode22 { get; set; }
        public float Weight22Bottles { get; set; }
        public float TotalCoalSampleWeight { get; set; }

        //6mm/3mm/0.2mm留样瓶1
        public float Weight6Rejects{get;set;}
        public float Weight3Rejects { get; set; }
        public float Weight2Rejects { get; set; }

    }
}

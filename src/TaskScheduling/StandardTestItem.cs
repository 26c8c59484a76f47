/*
 * Lists one test item for standard tests with its sample type and a validity flag.
 */
using Volo.Abp.Domain.Entities;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 标准化验-化验项目
    /// </summary>
    public class StandardTestItem:Entity<long>
    {

        /// <summary>
        /// 项目代码
        /// </summary>
        public string TestItems{get;set;}

        /// <summary>
        /// 样本类型
        /// </summary>
        public string  SampleType{get;set;}

        /// <summary>
        /// 有效性标识
        /// </summary>
        public bool ValiFlag{get;set;}
        public StandardTestItem()
        {

        }
        /// <summary>
        /// Takes the Id from the caller and starts the item as not valid; SampleType stays null.
        /// </summary>
        public StandardTestItem(long id,string testItem)
        {
            TestItems=testItem;
            this.Id = id;
            ValiFlag=false;
        }
    }
}

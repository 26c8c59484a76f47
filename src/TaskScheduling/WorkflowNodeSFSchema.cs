/*
 * Describes one property of a workflow node's form schema: its identifier, access type, title,
 * format and optional minimum and maximum lengths.
 */
namespace Ixlezo.TaskScheduling
{
    public class WorkflowNodeSFSchema
    {
        /// <summary>
        /// 属性标识
        /// </summary>
        public string PropertyName { get; set; }


        /// <summary>
        /// 属性访问类型 实例：queryableRange 可查询列
        /// </summary>
        public string Type { get; set; }

        public string Title { get; set; }

        public string Format { get; set; }

        public int? MaxLength { get; set; }

        public int? MinLength { get; set; }
    }
}

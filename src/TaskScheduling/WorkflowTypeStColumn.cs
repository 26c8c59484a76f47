namespace Ixlezo.TaskScheduling
{
    public class WorkflowTypeStColumn
    {
        /// <summary>
        /// 列标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 列类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 列索引
        /// </summary>
        public string Index { get; set; }

        /// <summary>
        /// Json类型
        /// </summary>
        public string ValueKind { get; set; }


        /// <summary>
        /// 列表默认显示
        /// </summary>
        public bool ShowColumn { get; set; }

        /// <summary>
        /// 摘要默认显示
        /// </summary>
        public bool ShowContdesc { get; set; }

    }
}

/*
 * Carries one process model record as plain properties named after its source columns, with
 * trailing underscores: Id, name, version, editor resource Ids, deployment and definition Ids, a
 * deploy key, a suspension state and times. Times are kept as text and the suspension state as a
 * nullable int, so nothing is parsed or converted here.
 */
namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// Activi流程模型
    /// </summary>
    public class ActiviProcessModel
    {
        /// <summary>
        /// Id
        /// </summary>
        public string id_{get;set;}
        public string name_{get;set;}
        public int version_ {get;set;}

        /// <summary>
        /// 编辑器额外资源Id
        /// </summary>
        public string editor_SOURCE_EXTRA_VALUE_ID_{get;set;}
        /// <summary>
        /// 编辑器资源Id
        /// </summary>
        public string editor_SOURCE_VALUE_ID_{get;set;}
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string last_UPDATE_TIME_ {get;set;}

        /// <summary>
        /// 创建时间
        /// </summary>
        public string create_TIME_{get;set;}
        /// <summary>
        /// 挂起状态
        /// </summary>
        public int? suspension_STATE_{get;set;}

        // 部署Id
        public string deployment_ID_{get;set;}
        // 定义Id
        public string definition_Id_{get;set;}
        /// <summary>
        /// 发布键
        /// </summary>
        public string deploy_KEY_ {get;set;}
    }
}

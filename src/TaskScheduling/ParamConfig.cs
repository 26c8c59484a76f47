/*
 * Holds one parameter setting as a node in a tree. ParentId, Parent and Children link settings
 * into a hierarchy, and each node carries a code, name, property key and type, plus a current and
 * a default value.
 */
using System.Collections.Generic;

using Volo.Abp.Domain.Entities;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 参数配置
    /// </summary>
    public class ParamConfig : Entity<long>
    {
        /// <summary>
        /// 参数类型
        /// </summary>
        public EnumParamType ParamType{get;set;}
        /// <summary>
        /// 参数编码
        /// </summary>
        public string  ParamCodg{get;set;}
        /// <summary>
        /// 参数名称
        /// </summary>
        public string ParamName{get;set;}
        /// <summary>
        /// 属性key
        /// </summary>
        public string PropertyKey{get;set;}

        /// <summary>
        /// 属性类型
        /// </summary>
        public int? PropertyType{get;set;}
        /// <summary>
        /// 参数值
        /// </summary>
        public string ParamValue{get;set;}
        /// <summary>
        /// 默认值
        /// </summary>
        public string DefValue{get;set;}
        /// <summary>
        /// 层级路径
        /// </summary>
        public string KeyPath{get;set;}
        /// <summary>
        /// 有效性标识
        /// </summary>
        public bool ValiFlag{get;set;}

        /// <summary>
        /// 父级Id
        /// </summary>
        public long? ParentId{get;set;}
        /// <summary>
        /// 父级
        /// </summary>
        public ParamConfig Parent{get;set;}
        /// <summary>
        /// 子级
        /// </summary>
        public List<ParamConfig> Children{get;set;}
        /// <summary>
        /// Leaves every property at its default, including ValiFlag as false.
        /// </summary>
        public ParamConfig()
        {

        }
        /// <summary>
        /// Fills only the identifying fields and marks the setting valid; ParamValue, DefValue,
        /// KeyPath and ParentId stay null until assigned, and Id stays 0.
        /// </summary>
        public ParamConfig(EnumParamType paramType, string paramCodg, string paramName, string propertyKey, int? propertyType)
        {
            ParamType = paramType;
            ParamCodg = paramCodg;
            ParamName = paramName;
            PropertyKey = propertyKey;
            PropertyType = propertyType;
            ValiFlag=true;
        }
    }
}

/*
 * An enum without members; only casts or default produce its values.
 */
namespace Ixlezo.TaskScheduling
{
    public enum EnumBizflowNodeType
    {
    }
}

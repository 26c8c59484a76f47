/*
 * An enum without members; any value comes from a cast or default.
 */
namespace Ixlezo.TaskScheduling
{
    public enum EnumParamType
    {
    }
}

/*
 * An enum without members, so it names no values at all.
 */
namespace Ixlezo.TaskScheduling
{
    public enum EnumTaskType
    {
    }
}

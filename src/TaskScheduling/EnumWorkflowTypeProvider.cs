/*
 * An enum without members; only its default value, zero, arises uninitialized.
 */
namespace Ixlezo.TaskScheduling
{
    public enum EnumWorkflowTypeProvider
    {
    }
}

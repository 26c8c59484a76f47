/*
 * Instance states 1 to 3; Program casts the STATUS number to it unchecked.
 */
namespace Ixlezo.TaskScheduling
{
    public enum EnumWorkflowInstanceStas
    {
        已激活 = 1,
        已挂起 = 2,
        已完成 = 3
    }
}

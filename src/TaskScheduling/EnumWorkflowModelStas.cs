/*
 * Model states 0 and 1, the numbers the models command accepts.
 */
namespace Ixlezo.TaskScheduling
{
    public enum EnumWorkflowModelStas
    {
        未部署 = 0,
        已部署 = 1
    }
}

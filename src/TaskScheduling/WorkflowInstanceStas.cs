/*
 * Carries a numeric result code and message text from workflow calls.
 */
namespace Ixlezo.TaskScheduling
{
    public class WorkflowInstanceStas
    {
        public int Code { get; set; }

        public string Msg { get; set; }
    }
}

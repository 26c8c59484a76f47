/*
 * Checks that the container gives ActiviWorkflowManager for IWorkflowManager, and pins the state
 * rules of the task record types using only their constructors and setters, with no store
 * involved.
 */
namespace Ixlezo.TaskScheduling.Tests;

[Collection("App")]
public class ModuleTests(AppFixture app)
{
    [Fact]
    public void ModuleRegistersTheWorkflowManager()
    {
        Assert.IsType<ActiviWorkflowManager>(app.Get<IWorkflowManager>());
    }

    [Fact]
    public void TaskRecordsKeepTheirRules()
    {
        var receipt = new DateTime(2026, 12, 1, 8, 0, 0);
        var preparation = new SamplePreparationTask("T1", "S1") { SampeWay = "人工", TaskRecptTime = receipt, ExecStas = "执行中" };
        // ReSet is expected to swap the sample code and reset the state to 就绪, to keep the
        // sampling way and receipt time, and to set LastOperTime to TaskAssgnTime.
        preparation.ReSet("S2");
        Assert.Equal(("S2", "就绪", "人工", receipt), (preparation.SampleCode, preparation.ExecStas, preparation.SampeWay, preparation.TaskRecptTime));
        Assert.Equal(preparation.TaskAssgnTime, preparation.LastOperTime);

        var lastOperation = new DateTime(2026, 12, 2);
        var test = new StandardTestTask { ExecStas = "已完成", LastOperTime = lastOperation };
        // SetAduit records the auditor and an audit time and sets 就绪, leaving LastOperTime
        // untouched.
        test.SetAduit("王工");
        Assert.Equal(("王工", "就绪", lastOperation), (test.Auditor, test.ExecStas, test.LastOperTime));
        Assert.NotNull(test.AuditTime);

        var paramTask = new ParamConfigTask(1, "42", "李工");
        Assert.Null(paramTask.PropertyKey);
        paramTask.SetPropertyKey("Prep:Speed");
        Assert.Equal(("Prep:Speed", "42", "-"), (paramTask.PropertyKey, paramTask.PropertyValue, paramTask.TaskMsg));

        var configId = Guid.NewGuid();
        var node = new BizflowNode(configId, "prepare", "制样", default);
        Assert.Equal((configId, "prepare", "制样"), (node.BizflowConfigId, node.WorkflowNodeKey, node.WorkflowNodeName));
    }
}

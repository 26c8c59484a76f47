/*
 * Drives IWorkflowManager against the workflow server the fixture starts, whose state lasts across
 * all tests, so each test works on a model of its own. Results carry Code 0 on success and -1 on
 * failure.
 */
using System.Text.Json;

namespace Ixlezo.TaskScheduling.Tests;

[Collection("App")]
public class WorkflowTests(AppFixture app)
{
    private readonly IWorkflowManager _workflow = app.Get<IWorkflowManager>();

    /// <summary>
    /// A null filter lists every model; Single fails unless exactly one model has the id.
    /// </summary>
    private async Task<WorkflowModel> Model(string id) => (await _workflow.GetWorkflowModel(null)).Single(m => m.Id == id);

    [Fact]
    public async Task DeployMovesAModelBetweenTheListsAndActivateToggles()
    {
        Assert.Equal(0, (await _workflow.DeployWorkflowModel("assay-audit", "Assay")).Code);

        var all = (await _workflow.GetWorkflowModel(null)).Select(m => m.Id).Order();
        var deployed = (await _workflow.GetWorkflowModel((int)EnumWorkflowModelStas.已部署)).Select(m => m.Id).ToList();
        var notDeployed = (await _workflow.GetWorkflowModel((int)EnumWorkflowModelStas.未部署)).Select(m => m.Id).ToList();
        Assert.Contains("assay-audit", deployed);
        Assert.DoesNotContain("assay-audit", notDeployed);
        // The deployed and not-deployed lists together give exactly the full list.
        Assert.Equal(all, deployed.Concat(notDeployed).Order());
        var model = await Model("assay-audit");
        Assert.Equal((EnumWorkflowModelStas.已部署, "Assay"), (model.WorkflowModelStas, model.DeployKey));
        // The deployment id starts with the deploy key and a colon.
        Assert.StartsWith("Assay:", model.DeploymentId);

        Assert.Equal(0, (await _workflow.ActivateWorkflowModel("Assay")).Code);
        // Activating toggles the status: the first call gives state 2, the second returns it to
        // 已部署, and an unknown deploy key gives -1.
        Assert.Equal((EnumWorkflowModelStas)2, (await Model("assay-audit")).WorkflowModelStas);
        Assert.Equal(0, (await _workflow.ActivateWorkflowModel("Assay")).Code);
        Assert.Equal(EnumWorkflowModelStas.已部署, (await Model("assay-audit")).WorkflowModelStas);
        Assert.Equal(-1, (await _workflow.ActivateWorkflowModel("NoSuchKey")).Code);
    }

    [Fact]
    public async Task DeleteRemovesAModelAndAnUnknownOneFails()
    {
        Assert.Equal(0, (await _workflow.DeleteWorkflowModel("param-change")).Code);
        Assert.DoesNotContain(await _workflow.GetWorkflowModel(null), m => m.Id == "param-change");
        // Deleting a model that is already gone fails with -1.
        Assert.Equal(-1, (await _workflow.DeleteWorkflowModel("param-change")).Code);
    }

    [Fact]
    public async Task InstanceRunsFromStartThroughApprovalsToCompletion()
    {
        await _workflow.DeployWorkflowModel("sample-prep", "Prep");
        var definitionId = (await Model("sample-prep")).DeploymentId!;
        // Node keys map to the users who may take that node's task.
        var users = new Dictionary<string, List<string>> { ["prepare"] = ["zhang"], ["audit"] = ["li"] };
        var started = await _workflow.StartWorkflowInstance(definitionId, users, "admin",
            new Dictionary<string, object> { ["煤样码"] = "M001", ["批次"] = new[] { 1, 2 } });
        Assert.Equal(0, started.Code);
        // On success, Msg carries the new instance id.
        var instanceId = started.Msg;

        var todo = Assert.Single(await _workflow.GetTodoTask("zhang"), t => t.ProcessInstanceId == instanceId);
        // Variables come back as JsonElement values, so they are read with GetString or GetDouble.
        Assert.Equal(("制样", "M001"), (todo.TaskName, ((JsonElement)todo.VariableMap["煤样码"]).GetString()));
        Assert.DoesNotContain(await _workflow.GetTodoTask("wang"), t => t.ProcessInstanceId == instanceId);

        var today = DateTime.Now.ToString("yyyy-MM-dd");
        // Times are given as yyyy-MM-dd HH:mm:ss; the instance falls in today's range and not in a
        // range in 2020.
        var active = Assert.Single(await _workflow.GetProcessInstance($"{today} 00:00:00", $"{today} 23:59:59", EnumWorkflowInstanceStas.已激活), i => i.Id == instanceId);
        // The array variable 批次 shows in the description as its elements after a full-width colon,
        // separated by spaces.
        Assert.Contains("批次： 1 2", active.WorkflowInstanceContdesc);
        Assert.Empty(active.ExtraProperties);
        Assert.DoesNotContain(await _workflow.GetProcessInstance("2020-01-01 00:00:00", "2020-12-31 23:59:59", EnumWorkflowInstanceStas.已激活), i => i.Id == instanceId);

        // li holds no task at this step, so executing as li fails with -1.
        Assert.Equal(-1, (await _workflow.ExecWorkflowInstance(instanceId, "li", null!)).Code);
        // zhang's execution passes the instance to the 审核 task for li, carrying 重量 12.5 with it.
        Assert.Equal(0, (await _workflow.ExecWorkflowInstance(instanceId, "zhang", new Dictionary<string, object> { ["重量"] = 12.5 })).Code);
        Assert.DoesNotContain(await _workflow.GetTodoTask("zhang"), t => t.ProcessInstanceId == instanceId);
        todo = Assert.Single(await _workflow.GetTodoTask("li"), t => t.ProcessInstanceId == instanceId);
        Assert.Equal(("审核", 12.5), (todo.TaskName, ((JsonElement)todo.VariableMap["重量"]).GetDouble()));

        // Finishing returns a non-empty string; finishing again returns an empty one.
        Assert.NotEmpty(await _workflow.FinishWorkflowInstance(instanceId, "li"));
        var completed = Assert.Single(await _workflow.GetProcessInstance(EnumWorkflowInstanceStas.已完成), i => i.Id == instanceId);
        Assert.Equal(EnumWorkflowInstanceStas.已完成, completed.WorkflowInstanceStas);
        Assert.NotNull(completed.Fintime);
        Assert.DoesNotContain(await _workflow.GetProcessInstance(EnumWorkflowInstanceStas.已激活), i => i.Id == instanceId);
        Assert.Equal(string.Empty, await _workflow.FinishWorkflowInstance(instanceId, "li"));
    }
}

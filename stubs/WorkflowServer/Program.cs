// Stand-in for the workflow REST server: models read from models.json beside it, deployments,
// process instances and their tasks kept in memory, with the real state changes. Routes and JSON
// names are those that ActiviWorkflowManager calls and reads.
using System.Globalization;
using System.Text.Json;

namespace WorkflowServer;

public record Node(string Key, string Name);

public class Model
{
    public string Id { get; set; } = "";
    public string Name { get; set; } = "";
    public int Version { get; set; }
    public string CreateTime { get; set; } = "";
    public List<Node> Nodes { get; set; } = new();
    public string? LastUpdateTime, DeploymentId, DefinitionId, DeployKey;
    public int? SuspensionState;
}

public class Instance
{
    public string Id = "";
    public Model Model = null!;
    public DateTime Start;
    public DateTime? End;
    public int Node, TaskSeq;
    public int Code = 1;
    public Dictionary<string, List<string>> Candidates = new();
    public Dictionary<string, JsonElement> Variables = new();
}

public record TimeRange(string? StarTime, string? EndTime);
public record ModelRequest(string? ModelId, string? Key);
public record StartRequest(string? StartId, string? ProcessDefinitionId, Dictionary<string, List<string>>? GroupCode, Dictionary<string, JsonElement>? BusinessVariables);
public record ClaimRequest(string? Processinstanceid, string? WorkId, Dictionary<string, JsonElement>? BusinessVariables);
public record UserRequest(string? Userid);

public static class Server
{
    private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
    private static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);

    public static void Main(string[] args) => Create(args).Run();

    public static WebApplication Create(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var models = JsonSerializer.Deserialize<List<Model>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "models.json")), Json)!;
        var instances = new List<Instance>();
        var seq = 100;
        var gate = new object();
        var flow = app.MapGroup("/workflow");

        flow.MapGet("/flow/actremodel", () => { lock (gate) return models.Select(ModelJson).ToList(); });
        flow.MapGet("/flow/isdeloy", () => { lock (gate) return models.Where(m => m.DeployKey != null).Select(ModelJson).ToList(); });
        flow.MapGet("/flow/notdeloy", () => { lock (gate) return models.Where(m => m.DeployKey == null).Select(ModelJson).ToList(); });

        flow.MapPost("/flow/deleteModel", (ModelRequest request) =>
        {
            lock (gate)
            {
                return models.RemoveAll(m => m.Id == request.ModelId) > 0 ? Results.Text("删除成功") : Results.NotFound();
            }
        });

        flow.MapPost("/flow/deploy", (ModelRequest request) =>
        {
            lock (gate)
            {
                var model = models.FirstOrDefault(m => m.Id == request.ModelId);
                if (model == null || string.IsNullOrEmpty(request.Key)) return Results.NotFound();
                model.DeploymentId = (++seq).ToString();
                model.DefinitionId = $"{request.Key}:{model.Version}:{++seq}";
                model.DeployKey = request.Key;
                model.SuspensionState = 1;
                model.LastUpdateTime = Now();
                return Results.Text("部署成功");
            }
        });

        flow.MapPost("/flow/activateOrPend", (ModelRequest request) =>
        {
            lock (gate)
            {
                var model = models.FirstOrDefault(m => m.DeployKey != null && m.DeployKey == request.Key);
                if (model == null) return Results.NotFound();
                model.SuspensionState = model.SuspensionState == 1 ? 2 : 1;
                foreach (var instance in instances.Where(i => i.Model == model && i.Code != 3)) instance.Code = model.SuspensionState.Value;
                return Results.Text(model.SuspensionState == 1 ? "已激活" : "已挂起");
            }
        });

        flow.MapPost("/application/start", (StartRequest request) =>
        {
            lock (gate)
            {
                var model = models.FirstOrDefault(m => m.DefinitionId != null && m.DefinitionId == request.ProcessDefinitionId);
                if (model == null) return Results.NotFound();
                if (model.SuspensionState != 1) return Results.BadRequest();
                var instance = new Instance
                {
                    Id = (++seq).ToString(),
                    Model = model,
                    Start = DateTime.Now,
                    TaskSeq = ++seq,
                    Candidates = request.GroupCode ?? new(),
                    Variables = request.BusinessVariables ?? new(),
                };
                instances.Add(instance);
                return Results.Text(instance.Id);
            }
        });

        flow.MapPost("/monitor/claimTask", (ClaimRequest request) =>
        {
            lock (gate)
            {
                var instance = instances.FirstOrDefault(i => i.Id == request.Processinstanceid);
                if (instance == null) return Results.NotFound();
                if (instance.Code != 1) return Results.BadRequest();
                if (instance.Candidates.TryGetValue(instance.Model.Nodes[instance.Node].Key, out var users) && users.Count > 0 && !users.Contains(request.WorkId ?? ""))
                {
                    return Results.StatusCode(StatusCodes.Status403Forbidden);
                }
                foreach (var variable in request.BusinessVariables ?? new()) instance.Variables[variable.Key] = variable.Value;
                if (++instance.Node < instance.Model.Nodes.Count)
                {
                    instance.TaskSeq = ++seq;
                    return Results.Text("审批成功");
                }
                instance.Code = 3;
                instance.End = DateTime.Now;
                return Results.Text("流程已完成");
            }
        });

        flow.MapGet("/audit/notaudit", async (HttpRequest http) =>
        {
            var user = (await Body<UserRequest>(http))?.Userid;
            lock (gate)
            {
                return instances
                    .Where(i => i.Code == 1 && i.Candidates.TryGetValue(i.Model.Nodes[i.Node].Key, out var users) && users.Contains(user ?? ""))
                    .Select(i => new
                    {
                        id = i.TaskSeq.ToString(),
                        taskName = i.Model.Nodes[i.Node].Name,
                        processStartTime = i.Start.ToString(TimeFormat),
                        variableMap = i.Variables,
                        modelName = i.Model.Name,
                        suspensionCode = i.Code,
                        suspensionState = "active",
                        modelId = i.Model.Id,
                        taskId = i.TaskSeq.ToString(),
                        processInstanceId = i.Id,
                    })
                    .ToList();
            }
        });

        flow.MapGet("/monitor/queryactive", (HttpRequest http) => Monitor(http, 1));
        flow.MapGet("/monitor/querypend", (HttpRequest http) => Monitor(http, 2));
        flow.MapGet("/monitor/completed", (HttpRequest http) => Monitor(http, 3));

        async Task<IResult> Monitor(HttpRequest http, int code)
        {
            var range = await Body<TimeRange>(http);
            DateTime? from = null, to = null;
            try
            {
                if (!string.IsNullOrEmpty(range?.StarTime)) from = DateTime.Parse(range.StarTime, CultureInfo.InvariantCulture);
                if (!string.IsNullOrEmpty(range?.EndTime)) to = DateTime.Parse(range.EndTime, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return Results.BadRequest();
            }
            lock (gate)
            {
                return Results.Ok(instances
                    .Where(i => i.Code == code && (from == null || i.Start >= from) && (to == null || i.Start <= to))
                    .Select(i => new
                    {
                        id = i.Id,
                        ProcessInstanceId = i.Id,
                        taskName = i.Code == 3 ? null : i.Model.Nodes[i.Node].Name,
                        taskId = i.Code == 3 ? null : i.TaskSeq.ToString(),
                        processStartTime = i.Start.ToString(TimeFormat),
                        processEndTime = i.End?.ToString(TimeFormat),
                        modelId = i.Model.Id,
                        modelName = i.Model.Name,
                        suspensionCode = i.Code,
                        suspensionState = i.Code == 1 ? "active" : i.Code == 2 ? "suspended" : "completed",
                        variableMap = i.Variables,
                    })
                    .ToList());
            }
        }

        return app;
    }

    private static object ModelJson(Model m) => new
    {
        id_ = m.Id,
        name_ = m.Name,
        version_ = m.Version,
        create_TIME_ = m.CreateTime,
        last_UPDATE_TIME_ = m.LastUpdateTime,
        suspension_STATE_ = m.SuspensionState,
        deployment_ID_ = m.DeploymentId,
        definition_Id_ = m.DefinitionId,
        deploy_KEY_ = m.DeployKey,
    };

    private static string Now() => DateTime.Now.ToString(TimeFormat);

    /// <summary>
    /// The JSON body that a GET request may carry; default where it has none.
    /// </summary>
    private static async Task<T?> Body<T>(HttpRequest http)
    {
        var text = await new StreamReader(http.Body).ReadToEndAsync();
        return string.IsNullOrWhiteSpace(text) ? default : JsonSerializer.Deserialize<T>(text, Json);
    }
}

/*
 * Starts the ABP application rooted at ExampleModule, maps the first argument to one call on the
 * workflow manager, the Redis or parameter managers, the MQTT helper or a repository, and prints
 * that call's result as indented JSON. A missing argument or an unknown command raises
 * ArgumentException, which Main turns into exit code 2 with the command list on standard error.
 * Once the application has started, it is shut down however the command ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using System.Threading.Tasks;
using Ixlezo.RL;
using Ixlezo.TaskScheduling;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;

namespace Example;

/// <summary>
/// Starts the application, runs one job, prints its result as JSON and shuts down:
/// dotnet run --project example -- COMMAND ARGS
/// </summary>
public static class Program
{
    /// <summary>
    /// Printed as usage when no command is given and after an ArgumentException. The Chinese labels
    /// are the enum member names that the numbers are cast to.
    /// </summary>
    public const string Commands = @"commands:
  models [STATUS]                      0 = 未部署, 1 = 已部署, none = all
  delete-model ID
  deploy ID KEY
  activate KEY                         activate or suspend a deployed definition
  start DEFINITION_ID START_ID USERS_JSON VARS_JSON
  todo USER
  approve INSTANCE_ID USER [VARS_JSON]
  finish INSTANCE_ID USER
  instances STATUS [START END]         1 = 已激活, 2 = 已挂起, 3 = 已完成
  publish TOPIC TEXT
  set KEY VALUE | get KEY
  values [KEY...] | keys
  sampling O1 NAME...
  qs-code OPER O1
  prep-records | rename-people OLD_NAME NAME";

    private static readonly JsonSerializerOptions Json = new()
    {
        WriteIndented = true,
        Encoder = JavaScriptEncoder.Create(UnicodeRanges.All),
    };

    /// <summary>
    /// Creates and initializes the application; settings are "--Key=Value" pairs that override
    /// appsettings.json.
    /// </summary>
    public static async Task<IAbpApplicationWithInternalServiceProvider> StartAsync(params string[] settings)
    {
        // With BasePath set to the output directory, appsettings.json is found whatever the
        // working directory is. CommandLineArgs adds the settings as a command-line source, which
        // overrides the file.
        var application = await AbpApplicationFactory.CreateAsync<ExampleModule>(options =>
        {
            options.Configuration.BasePath = AppContext.BaseDirectory;
            options.Configuration.CommandLineArgs = settings;
        });
        // InitializeAsync runs each module's OnApplicationInitialization, so ExampleModule's
        // database files exist before any command runs.
        await application.InitializeAsync();
        return application;
    }

    public static async Task<int> Main(string[] args)
    {
        // StartAsync gets no settings here, so the command's own arguments never reach
        // configuration.
        using var application = await StartAsync();
        try
        {
            if (args.Length == 0)
            {
                Console.WriteLine("The application started. " + Commands);
                return 0;
            }
            // The object result is serialized by its runtime type. A null result prints as null,
            // and a command wrapped by Done prints "OK".
            Console.WriteLine(JsonSerializer.Serialize(await RunAsync(application.ServiceProvider, args), Json));
            return 0;
        }
        catch (ArgumentException e)
        {
            // Only ArgumentException is handled. A FormatException from int.Parse or a
            // JsonException from Parse leaves Main after the finally block has shut the
            // application down.
            Console.Error.WriteLine(e.Message + Environment.NewLine + Commands);
            return 2;
        }
        finally
        {
            await application.ShutdownAsync();
        }
    }

    /// <summary>
    /// args must have at least one element, which Main ensures. Services are resolved only when
    /// their command runs, so each command needs only the services it uses.
    /// </summary>
    public static async Task<object?> RunAsync(IServiceProvider services, string[] args)
    {
        var workflow = services.GetRequiredService<IWorkflowManager>();
        // Returns the argument at index or throws ArgumentException naming the command. For
        // example, "deploy 7" has no args[2], so it fails with "deploy: argument 2 is missing."
        string Arg(int index) => index < args.Length ? args[index] : throw new ArgumentException($"{args[0]}: argument {index} is missing.");
        // The "start" arm reorders the arguments to match the interface: USERS_JSON (args[3]) goes
        // second and START_ID (args[2]) third, and "sampling" passes the names before O1. "models"
        // with no STATUS passes null, "approve" with no VARS_JSON passes null, and "values" with
        // no keys reads every key. "instances" uses the time-range overload only when both START
        // and END are present; if only one extra argument is given, it is ignored.
        return args[0] switch
        {
            "models" => await workflow.GetWorkflowModel(args.Length > 1 ? int.Parse(args[1]) : null),
            "delete-model" => await workflow.DeleteWorkflowModel(Arg(1)),
            "deploy" => await workflow.DeployWorkflowModel(Arg(1), Arg(2)),
            "activate" => await workflow.ActivateWorkflowModel(Arg(1)),
            "start" => await workflow.StartWorkflowInstance(Arg(1), Parse<Dictionary<string, List<string>>>(Arg(3)), Arg(2), Parse<Dictionary<string, object>>(Arg(4))),
            "todo" => await workflow.GetTodoTask(Arg(1)),
            "approve" => await workflow.ExecWorkflowInstance(Arg(1), Arg(2), args.Length > 3 ? Parse<Dictionary<string, object>>(args[3]) : null!),
            "finish" => await workflow.FinishWorkflowInstance(Arg(1), Arg(2)),
            "instances" => args.Length > 3
                ? await workflow.GetProcessInstance(args[2], args[3], (EnumWorkflowInstanceStas)int.Parse(Arg(1)))
                : await workflow.GetProcessInstance((EnumWorkflowInstanceStas)int.Parse(Arg(1))),
            "publish" => await Done(MqttClientHelper.PublishStringAsync(Arg(1), Arg(2))),
            "set" => await Done(services.GetRequiredService<RedisManager>().SetValueAsync(Arg(1), Arg(2))),
            "get" => await services.GetRequiredService<RedisManager>().GetValueAsync(Arg(1)),
            "values" => args.Length > 1
                ? await services.GetRequiredService<ParamConfigManager>().GetValues(args.Skip(1).ToList())
                : await services.GetRequiredService<ParamConfigManager>().GetValues(),
            "keys" => await services.GetRequiredService<ParamConfigManager>().GetKeys(),
            "sampling" => await services.GetRequiredService<AutoSamplingNotifyRepository>().GetAutoSamplingFlagAsync(args.Skip(2).ToList(), Arg(1)),
            "qs-code" => await services.GetRequiredService<QsCodeRepository>().GetCodeAsync(Arg(1), Arg(2)),
            "prep-records" => await services.GetRequiredService<SamplePreparationRecRepository>().GetAllPersonNamesAsync(),
            "rename-people" => await services.GetRequiredService<SamplePreparationRecRepository>().UpdatePersonNamesAsync(Arg(1), Arg(2)),
            _ => throw new ArgumentException($"unknown command {args[0]}."),
        };
    }

    /// <summary>
    /// Uses default options. Values in a Dictionary&lt;string, object&gt; arrive as JsonElement,
    /// and the JSON literal null yields null despite the !.
    /// </summary>
    private static T Parse<T>(string json) => JsonSerializer.Deserialize<T>(json)!;

    /// <summary>
    /// Lets a Task with no result be returned from the switch. A failure in the job surfaces at the
    /// await, so "OK" means the job completed.
    /// </summary>
    private static async Task<object> Done(Task job)
    {
        await job;
        return "OK";
    }
}

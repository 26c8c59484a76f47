using Example;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using StackExchange.Redis;
using Volo.Abp;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlezo.TaskScheduling.Tests;

/// <summary>
/// One application for all tests, started as the example starts it, with the workflow stand-in on
/// a free port of 127.0.0.1, Redis database 15 and SQLite files of its own.
/// </summary>
public sealed class AppFixture : IAsyncLifetime
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "ts-tests-" + Guid.NewGuid().ToString("N"));
    private WebApplication _workflowServer = null!;
    private IAbpApplicationWithInternalServiceProvider _application = null!;

    public string RLWeb => $"Data Source={Folder}/rlweb.db";

    public string CoalManager => $"Data Source={Folder}/coalmanager.db";

    public T Get<T>() where T : notnull => _application.ServiceProvider.GetRequiredService<T>();

    /// <summary>
    /// Empties the tests' Redis database.
    /// </summary>
    public void FlushRedis() => Get<IConnectionMultiplexer>().GetServers()[0].FlushDatabase(15);

    public async Task InitializeAsync()
    {
        _workflowServer = WorkflowServer.Server.Create(["--urls", "http://127.0.0.1:0"]);
        await _workflowServer.StartAsync();
        Directory.CreateDirectory(Folder);
        _application = await Program.StartAsync(
            $"--Workflow:BaseUrl={_workflowServer.Urls.First()}/workflow",
            "--Redis:Configuration=127.0.0.1:6379,defaultDatabase=15,allowAdmin=true",
            $"--ConnectionStrings:RLWeb={RLWeb}",
            $"--ConnectionStrings:CoalManager={CoalManager}");
    }

    public async Task DisposeAsync()
    {
        await _application.ShutdownAsync();
        _application.Dispose();
        await _workflowServer.StopAsync();
        Directory.Delete(Folder, true);
    }
}

[CollectionDefinition("App")]
public class AppCollection : ICollectionFixture<AppFixture>
{
}

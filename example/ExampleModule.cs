/*
 * Gives every ABP DbContext EF Core's SQLite provider over a SqlServerConnection built from that
 * context's connection string, so the SQL the contexts send passes through that connection's
 * rewrite. When the application initializes, it reads the two task-scheduling connection strings
 * and, for each one whose database file is missing, runs a schema script found under the
 * application's base directory.
 */
using System;
using System.IO;
using Ixlezo.TaskScheduling;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SqlServer.Stub;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Example;

/// <summary>
/// The host of the domain module: both databases go to the SQL Server stand-in, and a database
/// file that does not exist yet is created from its schema.
/// </summary>
[DependsOn(typeof(TaskSchedulingDomainModule))]
public class ExampleModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // This runs for each context as it is configured, with the string its ConnectionStringName
        // selects. SqlServerConnection derives from SqliteConnection, so UseSqlite accepts it.
        Configure<AbpDbContextOptions>(options =>
            options.Configure = (builder, connectionString) => builder.UseSqlite(new SqlServerConnection(connectionString)));
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        var configuration = context.ServiceProvider.GetRequiredService<IConfiguration>();
        CreateDatabase(configuration.GetConnectionString(TaskSchedulingDbProperties.ConnectionStringRLWebName)!, "TaskScheduling/EntityFrameworkCore/RLWeb.sql");
        CreateDatabase(configuration.GetConnectionString(TaskSchedulingDbProperties.ConnectionStringCoalManagerName)!, "RL/CoalManager.sql");
    }

    private static void CreateDatabase(string connectionString, string schema)
    {
        // DataSource is the file path in the connection string. An existing file is left as it is
        // even if its tables differ from the script, so a changed schema only takes effect once
        // the file is gone.
        if (File.Exists(new SqliteConnectionStringBuilder(connectionString).DataSource))
        {
            return;
        }
        // This is a plain SqliteConnection, so the script is not rewritten and must already be
        // SQLite syntax.
        using var connection = new SqliteConnection(connectionString);
        connection.Open();
        using var command = connection.CreateCommand();
        // The whole script is one command text, and Microsoft.Data.Sqlite executes each statement
        // in it in turn.
        command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, schema));
        command.ExecuteNonQuery();
    }
}

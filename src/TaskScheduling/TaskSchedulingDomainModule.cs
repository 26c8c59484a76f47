/*
 * Registers the HTTP client factory, a Redis multiplexer singleton and the two database contexts
 * during service configuration. At application start it copies the MQTT host and port from
 * configuration into static helper fields. It also gives RedisHelper a factory that resolves the
 * multiplexer from the root provider. A missing MQTT setting leaves the helper's existing value in
 * place.
 */
using Ixlezo.TaskScheduling.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using StackExchange.Redis;
using Volo.Abp;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Ixlezo.TaskScheduling;

[DependsOn(
    typeof(AbpDddDomainModule),
    typeof(TaskSchedulingDomainSharedModule)
)]
public class TaskSchedulingDomainModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var configuration = context.Services.GetConfiguration();
        context.Services.AddHttpClient();
        // The factory runs on first resolution, so the Redis:Configuration value is read and
        // connected to only when the multiplexer is first requested.
        context.Services.AddSingleton<IConnectionMultiplexer>(_ => ConnectionMultiplexer.Connect(configuration["Redis:Configuration"]));
        context.Services.AddAbpDbContext<RLWebDbContext>(options =>
        {

        });
        context.Services.AddAbpDbContext<RL.CoalManagerDbContext>(options =>
        {

        });
        base.ConfigureServices(context);
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        var configuration = context.ServiceProvider.GetRequiredService<IConfiguration>();
        MqttClientHelper.Ip = configuration["Mqtt:Ip"] ?? MqttClientHelper.Ip;
        MqttClientHelper.Port = configuration.GetValue("Mqtt:Port", MqttClientHelper.Port);
        var rootServiceProvider = context.ServiceProvider.GetRequiredService<IRootServiceProvider>();
        // Resolving from the root provider keeps the singleton lookup independent of whichever
        // scope calls the helper later.
        RedisHelper.Connection = () => rootServiceProvider.GetRequiredService<IConnectionMultiplexer>();
    }
}

using Ixlezo.TaskScheduling.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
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
        context.Services.AddAbpDbContext<RLWebDbContext>(options =>
        {

        });
        context.Services.AddAbpDbContext<RL.CoalManagerDbContext>(options =>
        {

        });
        base.ConfigureServices(context);
    }
}

// Stand-in for ABP's Volo.Abp.Ddd.Domain module, domain services and settings: the types src/ uses.
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain
{
    public class AbpDddDomainModule : AbpModule
    {
    }
}

namespace Volo.Abp.Domain.Services
{
    /// <summary>
    /// Transient, so that ABP's conventional registration picks up every manager.
    /// </summary>
    public abstract class DomainService : ITransientDependency
    {
    }
}

namespace Volo.Abp.Settings
{
    public interface ISettingDefinitionContext
    {
    }

    public abstract class SettingDefinitionProvider : ITransientDependency
    {
        public abstract void Define(ISettingDefinitionContext context);
    }
}

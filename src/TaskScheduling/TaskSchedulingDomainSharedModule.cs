/*
 * An ABP module with no dependencies or configuration of its own.
 */
using Volo.Abp.Modularity;

namespace Ixlezo.TaskScheduling;

public class TaskSchedulingDomainSharedModule : AbpModule
{
}

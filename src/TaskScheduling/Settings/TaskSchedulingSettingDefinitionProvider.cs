/*
 * Setting definition provider whose Define method adds no settings to the context.
 */
using Volo.Abp.Settings;

namespace Ixlezo.TaskScheduling.Settings;

public class TaskSchedulingSettingDefinitionProvider : SettingDefinitionProvider
{
    public override void Define(ISettingDefinitionContext context)
    {
    }
}

/*
 * Holds the group name used for this module's settings.
 */
namespace Ixlezo.TaskScheduling.Settings;

public static class TaskSchedulingSettings
{
    public const string GroupName = "TaskScheduling";
}

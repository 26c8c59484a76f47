/*
 * Connection-string names that the database contexts are keyed on, plus a settable table prefix
 * and schema. RLWeb and CoalManager select the two databases that the Dapper repositories query.
 */
using Volo.Abp.Data;

namespace Ixlezo.TaskScheduling;

public static class TaskSchedulingDbProperties
{
    public const string ConnectionStringName = "TaskScheduling";
    public const string ConnectionStringRLWebName = "RLWeb";
    public const string ConnectionStringCoalManagerName = "CoalManager";
    /// <summary>
    /// 表名前缀
    /// </summary>
    public static string DbTablePrefix { get; set; } = "TS_";
    /// <summary>
    /// 架构
    /// </summary>
    public static string DbSchema { get; set; } = "TaskScheduling";
}

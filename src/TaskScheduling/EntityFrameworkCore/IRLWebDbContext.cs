/*
 * Marker interface carrying the RLWeb connection-string name for the context implementing it.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Ixlezo.TaskScheduling.EntityFrameworkCore;

[ConnectionStringName(TaskSchedulingDbProperties.ConnectionStringRLWebName)]
public interface IRLWebDbContext :IEfCoreDbContext
{
    
}

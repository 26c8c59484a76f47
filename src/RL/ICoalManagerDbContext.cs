/*
 * Marker interface carrying the same CoalManager connection-string name as the context
 * implementing it.
 */
using Ixlezo.TaskScheduling;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Ixlezo.RL;
[ConnectionStringName(TaskSchedulingDbProperties.ConnectionStringCoalManagerName)]
public interface ICoalManagerDbContext: IEfCoreDbContext
{
    
}

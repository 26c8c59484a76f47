/*
 * EF Core context bound to the RLWeb connection string. It declares no entity sets and supplies
 * connections for the sample preparation repository.
 */
using Ixlezo.TaskScheduling.Datas;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Ixlezo.TaskScheduling.EntityFrameworkCore;

[ConnectionStringName(TaskSchedulingDbProperties.ConnectionStringRLWebName)]
public class RLWebDbContext : AbpDbContext<RLWebDbContext>, IRLWebDbContext
{
    public RLWebDbContext(DbContextOptions<RLWebDbContext> options)
        : base(options)
    {

    }
}

/*
 * Model-building hook for the RLWeb context that only rejects a null builder and configures
 * nothing.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp;

namespace Ixlezo.TaskScheduling.EntityFrameworkCore;

public static class RLWebDbContextModelCreatingExtensions
{
    public static void ConfigureRLWeb(this ModelBuilder builder)
    {
        Check.NotNull(builder, nameof(builder));
    }
}

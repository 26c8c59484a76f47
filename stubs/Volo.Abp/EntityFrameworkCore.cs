// Stand-in for ABP's Volo.Abp.EntityFrameworkCore: a DbContext base, its provider and its registration.
using System;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Data;

namespace Volo.Abp.EntityFrameworkCore
{
    public interface IEfCoreDbContext
    {
        DatabaseFacade Database { get; }
    }

    /// <summary>
    /// Unlike ABP's AbpDbContext, saving fills no audit or tenant fields, and no data filters
    /// apply.
    /// </summary>
    public abstract class AbpDbContext<TDbContext> : DbContext, IEfCoreDbContext
        where TDbContext : DbContext
    {
        protected AbpDbContext(DbContextOptions<TDbContext> options)
            : base(options)
        {
        }
    }

    public interface IDbContextProvider<TDbContext>
        where TDbContext : IEfCoreDbContext
    {
        Task<TDbContext> GetDbContextAsync();
    }

    public class DbContextProvider<TDbContext> : IDbContextProvider<TDbContext>
        where TDbContext : IEfCoreDbContext
    {
        private readonly TDbContext _dbContext;

        public DbContextProvider(TDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// Returns the injected context, whereas ABP takes it from the current unit of work.
        /// </summary>
        public Task<TDbContext> GetDbContextAsync() => Task.FromResult(_dbContext);
    }

    /// <summary>
    /// The host chooses the database provider: Configure gets the context's options builder and
    /// the connection string named by the context's [ConnectionStringName].
    /// </summary>
    public class AbpDbContextOptions
    {
        public Action<DbContextOptionsBuilder, string>? Configure { get; set; }
    }

    public class AbpDbContextRegistrationOptions
    {
    }

    public static class AbpEfCoreServiceCollectionExtensions
    {
        public static IServiceCollection AddAbpDbContext<TDbContext>(this IServiceCollection services,
            Action<AbpDbContextRegistrationOptions>? optionsBuilder = null)
            where TDbContext : AbpDbContext<TDbContext>
        {
            optionsBuilder?.Invoke(new AbpDbContextRegistrationOptions());
            var name = typeof(TDbContext).GetCustomAttribute<ConnectionStringNameAttribute>()?.Name ?? "Default";
            services.AddDbContext<TDbContext>((serviceProvider, builder) =>
            {
                // ABP falls back to the Default string when a named string is missing; this stub
                // throws instead.
                var connectionString = serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString(name)
                    ?? throw new AbpException($"ConnectionStrings:{name} is not set.");
                var configure = serviceProvider.GetRequiredService<IOptions<AbpDbContextOptions>>().Value.Configure
                    ?? throw new AbpException("No database provider is configured in AbpDbContextOptions.");
                configure(builder, connectionString);
            });
            services.AddTransient<IDbContextProvider<TDbContext>, DbContextProvider<TDbContext>>();
            return services;
        }
    }
}

// Stand-in for ABP's Volo.Abp.Dapper: a repository handing out a DbContext's connection and transaction.
using System.Data;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Volo.Abp.EntityFrameworkCore;

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository
    {
    }
}

namespace Volo.Abp.Domain.Repositories.Dapper
{
    public abstract class DapperRepository<TDbContext> : IRepository
        where TDbContext : IEfCoreDbContext
    {
        private readonly IDbContextProvider<TDbContext> _dbContextProvider;

        protected DapperRepository(IDbContextProvider<TDbContext> dbContextProvider)
        {
            _dbContextProvider = dbContextProvider;
        }

        public virtual async Task<IDbConnection> GetDbConnectionAsync()
        {
            return (await _dbContextProvider.GetDbContextAsync()).Database.GetDbConnection();
        }

        public virtual async Task<IDbTransaction?> GetDbTransactionAsync()
        {
            return (await _dbContextProvider.GetDbContextAsync()).Database.CurrentTransaction?.GetDbTransaction();
        }
    }
}

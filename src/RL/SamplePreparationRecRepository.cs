/*
 * Reads today's sample preparation records from the RLWeb database and renames people in its
 * People table. Both methods take the connection and the current transaction from ABP's unit of
 * work, so their statements join any ambient transaction.
 */
using Dapper;
using Ixlezo.TaskScheduling.Datas;
using Volo.Abp.Domain.Repositories.Dapper;
using Volo.Abp.DependencyInjection;
using System.Threading.Tasks;
using Ixlezo.TaskScheduling.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixlezo.RL
{
    public class SamplePreparationRecRepository : DapperRepository<RLWebDbContext>, ITransientDependency
    {
        public SamplePreparationRecRepository(IDbContextProvider<RLWebDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }
        /// <summary>
        /// 获取制样人员
        /// </summary>
        public const string SQL_SAMPLEPREPARATIONREC = @"
            SELECT
            *
            FROM
            HY_SamplePreparationRec
            WHERE
            CONVERT(VARCHAR(10), [EndTime], 120) = CONVERT(VARCHAR(10), GETDATE(), 120)
            ";

        public virtual async Task<List<SamplePreparationRec>> GetAllPersonNamesAsync()
        {
            var connection = await GetDbConnectionAsync();

            // Dapper maps the selected columns onto SamplePreparationRec properties by name.
            var result =  await connection.QueryAsync<SamplePreparationRec>(SQL_SAMPLEPREPARATIONREC, transaction: await GetDbTransactionAsync());
         return   result.ToList();

        }
        //更新人员姓名
        public virtual async Task< int> UpdatePersonNamesAsync(string oldName, string name)
        {
            var connection = await GetDbConnectionAsync();

            // Renames every row whose Name equals oldName and returns the number of rows changed,
            // which is 0 when none match.
            var result = await connection.ExecuteAsync("update People set Name = @NewName where Name = @OldName", new { NewName = name, OldName = oldName },transaction: await GetDbTransactionAsync());
            return result;
        }

    }

}

/*
 * Decides whether a first-stage number belongs to one of the named suppliers by counting matching
 * rows in the coal management database. It checks the sample receipt detail table first and the
 * total-moisture sample table second. Both queries join each row to the supplier identification
 * table and match the supplier name against the passed list. The result pairs a found flag with a
 * label naming which table matched.
 */
using Dapper;
using Ixlezo.RL;
using Ixlezo.TaskScheduling.Datas;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.Dapper;
using Volo.Abp.DependencyInjection;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;

namespace Ixlezo.RL
{
    public class AutoSamplingNotifyRepository : DapperRepository<CoalManagerDbContext>, ITransientDependency
    {
        public AutoSamplingNotifyRepository(IDbContextProvider<CoalManagerDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }
        /// <summary>
        /// 制样
        /// </summary>
        public const string SQL_SAMPLEPREPARATIONREC = @"
            SELECT count(*)
              FROM [CoalManager_2013].[dbo].[收样明细表] a,
              [CoalManager_2013].[dbo].[供应标识信息] b
              where a.供应识别号 = b.编号
              and b.名称 in @n1
              and a.一次编号=@o1
            ";
        public const string SQL_SAMPLEPREPARATIONREC_QS = @"
            SELECT count(*)
              FROM [CoalManager_2013].[dbo].[全水样] a,
              [CoalManager_2013].[dbo].[供应标识信息] b
              where a.供应识别号 = b.编号
              and b.名称 in @n1
              and a.一次编号=@o1
            ";
        /// <summary>
        /// Runs the two count queries in order and returns at the first positive count, so a number
        /// present in both tables is reported with the first label. When neither count is positive
        /// it returns false with an empty label. Dapper expands the names list into one parameter
        /// per item for the IN clause. Both counts run synchronously on the connection, with no
        /// transaction passed.
        /// </summary>
        public async virtual Task<Tuple< bool, string>> GetAutoSamplingFlagAsync(List<string> names, string o1)
        {
            var connection = await GetDbConnectionAsync();

            var sampleCount = connection.ExecuteScalar<int>(SQL_SAMPLEPREPARATIONREC, new { n1 = names, o1 = o1 });
            if (sampleCount> 0)
            {
                return new Tuple<bool, string>(true, "分析样");
            }

            var qsSampleCount = connection.ExecuteScalar<int>(SQL_SAMPLEPREPARATIONREC_QS, new { n1 = names, o1 = o1 });
            if (qsSampleCount > 0)
            {
                return new Tuple<bool, string>(true, "全水样");
            }

            return new Tuple<bool, string>(false, "");
        }
    }
}

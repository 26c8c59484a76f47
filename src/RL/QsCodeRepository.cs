/*
 * Issues a total-moisture code for a sample identified by its third-stage number, or returns the
 * code already issued for it. The lookup walks from the receipt detail record through the coal
 * intake table to the total-moisture samples sharing one first-stage number, and then on to the
 * total-moisture table. If nothing is found, it draws random codes until one is unused in both the
 * total-moisture table and the third-stage numbers. It then inserts a total-moisture row linking
 * that code to the sample id, with the operator and server time.
 */
using Dapper;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.Dapper;
using Volo.Abp.DependencyInjection;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;

namespace Ixlezo.RL;


public class QsCodeRepository : DapperRepository<CoalManagerDbContext>, ITransientDependency
{
    private readonly ILogger<QsCodeRepository> _logger;
    /// <summary>
    /// 修改
    /// </summary>
    public const string SQL_SAMPLEPREPARATIONREC = @"
            select 二次编号
            from 全水表
            where 化验编号 = 
                (select 编号 from 全水样
                 where 一次编号 =(select 一次编号 
                                  from 全水样 
                                  where 编号 in 
                                    (select 全水收样编号 
                                     from 进煤表 
                                     where 收样编号 in
                                        (select 编号 
                                         from 收样明细表 
                                         where 三次编号 =@Code))))
            ";

    /// <summary>
    /// Same chain as the lookup above, stopping one step earlier to return the total-moisture
    /// sample id stored as the assay number in the insert.
    /// </summary>
    public const string GET_HYCODE_SQL = @"
select 编号 from 全水样
                 where 一次编号 =(select 一次编号 
                                  from 全水样 
                                  where 编号 in 
                                    (select 全水收样编号 
                                     from 进煤表 
                                     where 收样编号 in
                                        (select 编号 
                                         from 收样明细表 
                                         where 三次编号 =@Code)))";

    public const string INSERT_QSB_SQL = @"
                                            insert into [dbo].全水表
                                            (
                                            操作员,
                                            二次编号,
                                            日期,
                                            化验编号,
                                            时间
                                            )
                                            values
                                            (
                                            @Oper,
                                            @CCode,
                                            GETDATE(),
                                            @HyCode,
                                            GETDATE()
                                            )
                                            ";

    /// <summary>
    /// Summed with the next count so that a candidate is accepted only when it is absent both as a
    /// second-stage number here and as a third-stage number there.
    /// </summary>
    public const string EXIST_C_CODE = @"
                                            SELECT COUNT(*)
                                            FROM [dbo].[全水表]
                                            WHERE
                                            [二次编号] = @TargetCode
                                            ";

    public const string EXIST_C_CODE2 = @"
                                            SELECT COUNT(*)
                                            FROM [dbo].[收样明细表]
                                            WHERE
                                            [三次编号] = @TargetCode
                                            ";

    /// <summary>
    /// Random.Shared is safe to call from several threads at once, so concurrent transient
    /// instances can share it.
    /// </summary>
    private static Random random = Random.Shared;



    public QsCodeRepository(IDbContextProvider<CoalManagerDbContext> dbContextProvider
        , ILogger<QsCodeRepository> logger)
        : base(dbContextProvider)
    {


        _logger = logger;
    }
    /// <summary>
    /// Returns an existing code when one is found. Otherwise it generates a code, looks up the
    /// sample id, and inserts the row only if that id is nonzero. It returns an empty string when
    /// no sample id exists.
    /// </summary>
    public virtual async Task<string> GetCodeAsync(string operName, string o1)
    {
        var connection = await GetDbConnectionAsync().ConfigureAwait(false);


        var cCode = await connection.QueryAsync<string>(SQL_SAMPLEPREPARATIONREC, new { Code = o1 })
                .ConfigureAwait(false);

        var c = cCode.FirstOrDefault();
        // Null (no row) and empty both fall through to generating a new code.
        if (!string.IsNullOrEmpty(c))
        {
            _logger.LogInformation("全水码已转换," + o1 + "," + c);
            return c;
        }

        bool flag = true;
        // Next(1000, 10000) yields 1000 to 9999, so every code is "C", six date digits and four
        // digits, 11 characters in all.
        string tmpCode = "C" + DateTime.Now.ToString("yyMMdd") + random.Next(1000, 10000).ToString();
        _logger.LogInformation("生成全水码," + o1 + "," + tmpCode);
        // Retries with a fresh draw on each collision. The date part is recomputed on every draw,
        // so a retry after midnight gets the new day's prefix.
        while (flag)
        {
            // 判断是否与数据库中现存的值重复  
            var existingCount = connection.ExecuteScalar<int>(EXIST_C_CODE, new { TargetCode = tmpCode }) + connection.ExecuteScalar<int>(EXIST_C_CODE2, new { TargetCode = tmpCode });
            if (existingCount == 0)
            {
                flag = false;
                break;
            }
            else
            {
                tmpCode = "C" + DateTime.Now.ToString("yyMMdd") + random.Next(1000, 10000).ToString();
            }
        }

        _logger.LogInformation("生成全水码," + o1 + "," + tmpCode);

        // FirstOrDefault on an int sequence yields 0 when the chain finds no sample, which the
        // check below treats as absent.
        var hyCodes = await connection.QueryAsync<int>(GET_HYCODE_SQL, new { Code = o1 })
                .ConfigureAwait(false);


        var hyCode = hyCodes.FirstOrDefault();
        _logger.LogInformation($"获取全水样编号,{o1},{hyCode}");

        // The code generated above is discarded here without being stored.
        if (hyCode == 0)
        {
            //编号不存在，返回空
            return string.Empty;
        }

        // Both the date and time columns take GETDATE() on the server. The affected-row count is
        // only logged, and the new code is returned whatever it is.
        var rows = await connection.ExecuteAsync(INSERT_QSB_SQL, new { Oper = operName, CCode = tmpCode, HyCode = hyCode })
                .ConfigureAwait(false);

        _logger.LogInformation($"插入全水表,{o1},{rows},{operName},{tmpCode},{hyCode}");

        return tmpCode;


    }


}

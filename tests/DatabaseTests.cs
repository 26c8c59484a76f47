/*
 * Runs the repositories against the fixture's SQLite files. Each test seeds rows with raw SQL
 * through Dapper, resolves a repository from the application's container, and then checks its
 * results and the tables. Nothing clears the files between tests, so each test seeds keys of its
 * own.
 */
using Dapper;
using Ixlezo.RL;
using Microsoft.Data.Sqlite;

namespace Ixlezo.TaskScheduling.Tests;

[Collection("App")]
public class DatabaseTests(AppFixture app)
{
    /// <summary>
    /// Opens a new connection for each call and returns Dapper's count of affected rows; one string
    /// may hold several statements.
    /// </summary>
    private static int Execute(string connectionString, string sql, object? parameters = null)
    {
        using var connection = new SqliteConnection(connectionString);
        return connection.Execute(sql, parameters);
    }

    [Fact]
    public async Task AutoSamplingFlagNamesTheSampleKind()
    {
        Execute(app.CoalManager, @"insert into 供应标识信息 values (101, '甲矿'), (102, '乙矿');
            insert into 收样明细表 (编号, 供应识别号, 一次编号) values (101, 101, 'A-O1');
            insert into 全水样 values (101, 102, 'A-O2');");
        var repository = app.Get<AutoSamplingNotifyRepository>();

        // 甲矿 is supply 101, which owns the 收样明细表 row for A-O1, so the result is true with 分析样; 丙矿
        // matching nothing does not prevent the match.
        Assert.Equal(Tuple.Create(true, "分析样"), await repository.GetAutoSamplingFlagAsync(["丙矿", "甲矿"], "A-O1"));
        Assert.Equal(Tuple.Create(true, "全水样"), await repository.GetAutoSamplingFlagAsync(["乙矿"], "A-O2"));
        // 乙矿 is supply 102, which does not own A-O1, so the result is false with an empty kind.
        Assert.Equal(Tuple.Create(false, ""), await repository.GetAutoSamplingFlagAsync(["乙矿"], "A-O1"));
    }

    [Fact]
    public async Task FullWaterCodeIsReadBackOrRecordedOrEmpty()
    {
        Execute(app.CoalManager, @"insert into 收样明细表 values (201, 1, 'Q-O1', 'Q-S1'), (202, 1, 'Q-O2', 'Q-S2');
            insert into 全水样 values (201, 1, 'Q-W1'), (202, 1, 'Q-W2');
            insert into 进煤表 values (201, 201), (202, 202);
            insert into 全水表 (操作员, 二次编号, 化验编号) values ('旧', 'C2601010001', 201);");
        var repository = app.Get<QsCodeRepository>();

        // Q-S1 leads through row 201 to the 全水表 row already seeded, so its stored code comes back
        // even though 王五 is not its operator.
        Assert.Equal("C2601010001", await repository.GetCodeAsync("王五", "Q-S1"));

        var code = await repository.GetCodeAsync("王五", "Q-S2");
        // With no 全水表 row for 202, a new code is made: C, today's date as yyMMdd, then four
        // digits.
        Assert.Matches($"^C{DateTime.Now:yyMMdd}[0-9]{{4}}$", code);
        using var connection = new SqliteConnection(app.CoalManager);
        Assert.Equal(("王五", 202L), connection.QuerySingle<(string, long)>("select 操作员, 化验编号 from 全水表 where 二次编号 = @code", new { code }));
        // A second call by another operator returns the recorded code instead of making a new one.
        Assert.Equal(code, await repository.GetCodeAsync("赵六", "Q-S2"));

        var rows = connection.ExecuteScalar<long>("select count(*) from 全水表");
        // An unknown sample code gives an empty string and adds no row, as the counts before and
        // after show.
        Assert.Equal(string.Empty, await repository.GetCodeAsync("王五", "Q-S9"));
        Assert.Equal(rows, connection.ExecuteScalar<long>("select count(*) from 全水表"));
    }

    [Fact]
    public async Task PreparationRecordsOfTodayAndRenamingPeople()
    {
        Execute(app.RLWeb, @"insert into HY_SamplePreparationRec (Id, SampleID, StartTime, EndTime, UserName)
            values (1, 'M1', @today, @today, '张三'), (2, 'M2', @yesterday, @yesterday, '李四');
            insert into People values ('张三'), ('李四');",
            new { today = DateTime.Now, yesterday = DateTime.Now.AddDays(-1) });
        var repository = app.Get<SamplePreparationRecRepository>();

        var record = Assert.Single(await repository.GetAllPersonNamesAsync());
        Assert.Equal((1L, "M1", "张三"), (record.Id, record.SampleID, record.UserName));

        // The rename reports one changed row, and rowid order shows the other name and the row
        // order unchanged.
        Assert.Equal(1, await repository.UpdatePersonNamesAsync("张三", "王五"));
        using var connection = new SqliteConnection(app.RLWeb);
        Assert.Equal(["王五", "李四"], connection.Query<string>("select Name from People order by rowid"));
    }
}

/*
 * Runs RedisManager and ParamConfigManager against Redis database 15. xUnit builds a new instance
 * for each test, so the constructor's flush gives each test an empty database.
 */
using StackExchange.Redis;

namespace Ixlezo.TaskScheduling.Tests;

[Collection("App")]
public class RedisTests
{
    private readonly AppFixture _app;

    public RedisTests(AppFixture app)
    {
        _app = app;
        app.FlushRedis();
    }

    [Fact]
    public async Task SetThenGet()
    {
        var redis = _app.Get<RedisManager>();
        await redis.SetValueAsync("Prep:Speed", "3");
        Assert.Equal("3", await redis.GetValueAsync("Prep:Speed"));
        // A missing key reads as null.
        Assert.Null(await redis.GetValueAsync("Prep:Missing"));
    }

    [Fact]
    public async Task ParamConfigReadsListedKeysAllKeysAndValuesOfEveryType()
    {
        var database = _app.Get<IConnectionMultiplexer>().GetDatabase();
        await database.StringSetAsync("Prep:Speed", "3");
        await database.HashSetAsync("Prep:Machine", [new HashEntry("code", "ZY1"), new HashEntry("state", "on")]);
        var config = _app.Get<ParamConfigManager>();

        var listed = await config.GetValues(["Prep:Speed", "Prep:Missing"]);
        // Listed keys that do not exist stay in the result with a null value.
        Assert.Equal(new Dictionary<string, object> { ["Prep:Speed"] = "3", ["Prep:Missing"] = null! }, listed);

        // Redis returns keys in no fixed order, so they are sorted before comparing.
        Assert.Equal(["Prep:Machine", "Prep:Speed"], (await config.GetKeys()).Order());
        var all = await config.GetValues();
        Assert.Equal("3", all["Prep:Speed"]);
        // A hash comes back as a string-to-string dictionary, and a plain string as a string.
        Assert.Equal(new Dictionary<string, string> { ["code"] = "ZY1", ["state"] = "on" }, all["Prep:Machine"]);
    }
}

/*
 * Writes and reads plain string values in Redis through an injected connection multiplexer,
 * fetching the default database on each call.
 */
using System;
using StackExchange.Redis;
using Volo.Abp.Domain.Services;
using System.Threading.Tasks;

namespace Ixlezo.TaskScheduling
{
    public class RedisManager : DomainService
    {
        private readonly IConnectionMultiplexer _redis;

        public RedisManager(IConnectionMultiplexer redis)
        {
            _redis = redis;
        }

        public async Task SetValueAsync(string key, string value)
        {
            var db = _redis.GetDatabase();
            await db.StringSetAsync(key, value).ConfigureAwait(false);
        }

        public async Task<string> GetValueAsync(string key)
        {
            var db = _redis.GetDatabase();
            // The RedisValue result converts implicitly to string, so a missing key comes back as
            // null.
            return await db.StringGetAsync(key).ConfigureAwait(false);
        }
    }
}

/*
 * Reads the key-value cache for ParamConfigManager through the one IConnectionMultiplexer that
 * TaskSchedulingDomainModule registers and hands over when the application initializes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using StackExchange.Redis;

namespace Ixlezo.TaskScheduling
{
    public static class RedisHelper
    {
        /// <summary>
        /// 连接 (resolved on first use, so the application starts without Redis)
        /// </summary>
        public static Func<IConnectionMultiplexer> Connection { get; set; }

        private static IDatabase Database => Connection().GetDatabase();

        /// <summary>
        /// 字符串值, null where the key is missing
        /// </summary>
        public static async Task<string> GetString(string key)
        {
            return await Database.StringGetAsync(key).ConfigureAwait(false);
        }

        /// <summary>
        /// 所有键 of the configured database
        /// </summary>
        public static List<string> GetKeys()
        {
            var connection = Connection();
            var database = connection.GetDatabase().Database;
            return connection.GetServers()
                .SelectMany(server => server.Keys(database))
                .Select(key => (string)key)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// The value of a key of whatever type it holds: a string as text, a hash as a dictionary of
        /// its fields, a list or a set as an array of its items.
        /// </summary>
        public static async Task<object> GetObject(string key)
        {
            var database = Database;
            switch (await database.KeyTypeAsync(key).ConfigureAwait(false))
            {
                case RedisType.String:
                    return (string)await database.StringGetAsync(key).ConfigureAwait(false);
                case RedisType.Hash:
                    return (await database.HashGetAllAsync(key).ConfigureAwait(false))
                        .ToDictionary(entry => (string)entry.Name, entry => (string)entry.Value);
                case RedisType.List:
                    return (await database.ListRangeAsync(key).ConfigureAwait(false)).ToStringArray();
                case RedisType.Set:
                    return (await database.SetMembersAsync(key).ConfigureAwait(false)).ToStringArray();
                case RedisType.SortedSet:
                    return (await database.SortedSetRangeByRankAsync(key).ConfigureAwait(false)).ToStringArray();
                default:
                    return null;
            }
        }
    }
}

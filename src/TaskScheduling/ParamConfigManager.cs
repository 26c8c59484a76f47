/*
 * Reads settings back from the key-value cache through RedisHelper and gathers them into a
 * dictionary keyed by cache key, either for a caller-given list of keys or for every key
 * RedisHelper.GetKeys returns.
 */
using System;
using System.Collections.Generic;
using StackExchange.Redis;
using Volo.Abp.Domain.Services;
using System.Threading.Tasks;


namespace Ixlezo.TaskScheduling
{
    public class ParamConfigManager : DomainService
    {
        /// <summary>
        /// Each read is awaited before the next starts; an empty list gives an empty dictionary,
        /// and a repeated key makes Dictionary.Add throw.
        /// </summary>
        public async Task<Dictionary<string, object>> GetValues(List<string> keys)
        {
            Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
            foreach (string key in keys)
            {
                var value = await RedisHelper.GetString(key).ConfigureAwait(false);
                keyValuePairs.Add(key, value);
            }
            return keyValuePairs;
        }
        public async Task<List<string>> GetKeys()
        {
            
           return RedisHelper.GetKeys();
        }

        /// <summary>
        /// 获取所有的值
        /// </summary>
        public async Task<Dictionary<string, object>> GetValues()
        {
            Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
            var keys = RedisHelper.GetKeys();
            foreach (string key in keys)
            {
              
                // Unlike the keyed overload, values here come from RedisHelper.GetObject rather
                // than GetString.
                var value = await RedisHelper.GetObject(key).ConfigureAwait(false);
                keyValuePairs.Add(key, value);
            }

            return keyValuePairs;
        }
    }
}

/*
 * Stores one code conversion per row with a long Id: the source and target codes, an integer
 * conversion type, the time and the operator's name.
 */
using System;

using Volo.Abp.Domain.Entities;

namespace Ixlezo.TaskScheduling
{
    /// <summary>
    /// 码制转换
    /// </summary>
    public class CodeConversion:Entity<long>
    {
        public string SorcCode { get; set; }

        public string TargetCode { get; set; }

        public int ConversionType { get; set; }

        public DateTime ConversionTime { get; set; }

        public string OperName { get; set; }
    }
}

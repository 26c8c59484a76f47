/*
 * Declares an empty class with no members or behavior.
 */
using Volo.Abp;
using Volo.Abp.Domain.Entities;

namespace Ixlezo.TaskScheduling.Datas;
public class DataReportManager 
{
   
}

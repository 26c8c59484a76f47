/*
 * Entity with an int key holding a device string, an integer flag, two optional timestamps, a
 * remark and a required update timestamp.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;

namespace Ixlezo.TaskScheduling.Tasks;
public class CmDeviceControl : Entity<int>
{
    public string DEVICE { get; set; }
    public int ENABLE { get; set; }
    public DateTime? BETIME { get; set; }
    public DateTime? TOTIME { get; set; }
    public string REMARK { get; set; }
    public DateTime UPTIME { get; set; }
}

/*
 * Links one user, by code and name, to a BizflowNode through BizflowNodeId and a navigation
 * property, with TenantId for tenant scoping.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Ixlezo.TaskScheduling
{
    public class BizflowNodeAssocCandidateUser : Entity<Guid>, IMultiTenant
    {
        public BizflowNode BizflowNode { get; set; }

        public Guid BizflowNodeId { get; set; }

        public string UserCode { get; set; }

        public string UserName { get; set; }


        /// <summary>
        /// 租户ID
        /// </summary>
        public Guid? TenantId { get; set; }
    }
}

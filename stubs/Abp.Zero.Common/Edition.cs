// Stand-in for the Edition entity of ABP's module zero (Abp.Zero.Common), which no package
// registry serves here: only the members the edition DTOs map.
using System;
using Abp.Domain.Entities;
using Abp.Domain.Entities.Auditing;

namespace Abp.Application.Editions
{
    /// <summary>
    /// An edition of the application; EditionEditDto and EditionListDto are mapped with it.
    /// </summary>
    public class Edition : Entity, IHasCreationTime
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public DateTime CreationTime { get; set; }
    }
}

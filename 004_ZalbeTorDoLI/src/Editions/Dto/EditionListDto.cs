/*
 * List entry for an ABP edition, mapped one way from Edition, with its name, display name and
 * creation time.
 */
using System;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Abp.Domain.Entities.Auditing;

namespace ZalbeTor.DoLI.Editions.Dto
{
    [AutoMapFrom(typeof (Abp.Application.Editions.Edition))]
    public class EditionListDto : EntityDto, IHasCreationTime
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }

        public DateTime CreationTime { get; set; }
    }
}

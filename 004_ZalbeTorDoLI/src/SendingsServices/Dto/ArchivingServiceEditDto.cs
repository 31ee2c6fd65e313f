/*
 * Two-way mapped edit form of ArchivingService that adds an archiving duration.
 */
using Abp.AutoMapper;

namespace ZalbeTor.DoLI.SendingsServices.Dto
{
    [AutoMap(typeof(ArchivingService))]
    public class ArchivingServiceEditDto : SendingsServiceEditDto
    {
        public int ArchivingDuration { get; set; }
    }
}

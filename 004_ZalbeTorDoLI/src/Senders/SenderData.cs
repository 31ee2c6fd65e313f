/*
 * Length limit for a sender data name, read by SenderDataEditDto's MaxLength on Name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Abp.Auditing;
using Abp.Domain.Entities;
using Abp.Domain.Entities.Auditing;
using ZalbeTor.DoLI.Addresses;

namespace ZalbeTor.DoLI.Senders
{
    public class SenderData
    {
        public const int MaxNameLength = 128;
    }
}

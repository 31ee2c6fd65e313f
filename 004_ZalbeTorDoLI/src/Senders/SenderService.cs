/*
 * Declares the SenderService type, with no members, that the sender service DTOs map.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Abp.Domain.Entities;
using Abp.Domain.Entities.Auditing;
using ZalbeTor.DoLI.Sendings;
using ZalbeTor.DoLI.SendingsServices;

namespace ZalbeTor.DoLI.Senders
{
    public class SenderService
    {
    }
}

/*
 * Length limits for sender fields, read by SenderEditDto's MaxLength attributes. For example, a
 * 14-character TaxNumber fails validation against the limit of 13, and an Identifier over 64
 * characters fails too.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Abp.Auditing;
using Abp.Domain.Entities;
using Abp.Domain.Entities.Auditing;
using Abp.Timing;
using ZalbeTor.DoLI.Addresses;
using ZalbeTor.DoLI.Identity;

namespace ZalbeTor.DoLI.Senders
{
    public class Sender
    {
        public const int MaxNameLength = 128;
        public const int MaxEmailAddressLength = 256;
        public const int MaxEmailDisplayNameLength = 128;
        public const int MaxIdentifierLength = 64;
        public const int MaxTaxNumberLength = 13;
    }
}

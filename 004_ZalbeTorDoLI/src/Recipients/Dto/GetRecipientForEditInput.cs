/*
 * Request for a recipient's edit data: the inherited Id picks the recipient, and SendingType may
 * be left null.
 */
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services.Dto;
using ZalbeTor.DoLI.Sendings;
using ZalbeTor.DoLI.SendingsServices.Dto;

namespace ZalbeTor.DoLI.Recipients.Dto
{
    public class GetRecipientForEditInput : EntityDto
    {
        public SendingType? SendingType { get; set; }
    }
}

/*
 * Takes a single required email address of up to 256 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    public class SendTestEmailInput
    {
        [Required]
        [MaxLength(256)]
        public string EmailAddress { get; set; }
    }
}

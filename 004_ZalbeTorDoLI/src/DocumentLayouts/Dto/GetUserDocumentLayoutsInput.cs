/*
 * Asks for the layouts open to an operator user for one sending type, checked under a named
 * permission.
 */
using System.ComponentModel.DataAnnotations;
using ZalbeTor.DoLI.Sendings;

namespace ZalbeTor.DoLI.DocumentLayouts.Dto
{
    public class GetUserDocumentLayoutsInput
    {
        [Required]
        public SendingType SendingType { get; set; }

        [Required]
        public long OperatorUser { get; set; }

        /// <summary>
        /// Only the permission name can fail Required, because the enum and long fields always hold
        /// a value.
        /// </summary>
        [Required]
        public string OperatorPermissionName { get; set; }
    }
}

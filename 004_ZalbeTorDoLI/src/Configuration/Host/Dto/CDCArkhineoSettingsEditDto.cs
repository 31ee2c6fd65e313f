/*
 * Holds the host-level CDCArkhineo settings as one editable object. It has a web services URL and
 * timeout, and separate deposit and consultation credentials. It also has a CFEId and section and
 * compartment ids for payslips, invoices and contracts.
 */
using System.ComponentModel.DataAnnotations;
using Abp.Auditing;

namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    public class CDCArkhineoSettingsEditDto
    {
        /// <summary>
        /// [Required] makes DataAnnotations validation reject null, empty or whitespace-only
        /// values.
        /// </summary>
        [Required]
        public string WebServicesURL { get; set; }

        /// <summary>
        /// No validation attribute is set, so an unset timeout arrives as 0.
        /// </summary>
        public int WebServicesTimeOut { get; set; }


        [Required]
        public string DepositUserName { get; set; }

        /// <summary>
        /// Passwords and every identifier below carry [DisableAuditing], so ABP leaves them out of
        /// audit logs.
        /// </summary>
        [DisableAuditing]
        [Required]
        public string DepositPassword { get; set; }


        [Required]
        public string ConsultationUserName { get; set; }

        [DisableAuditing]
        [Required]
        public string ConsultationPassword { get; set; }

        [DisableAuditing]
        [Required]
        public string CFEId { get; set; }


        [DisableAuditing]
        [Required]
        public string PayslipsSectionId { get; set; }

        /// <summary>
        /// Compartment ids have no Required attribute, so they may be null, while their section ids
        /// must be set.
        /// </summary>
        [DisableAuditing]
        public string PayslipsCompartmentId { get; set; }


        [DisableAuditing]
        [Required]
        public string InvoicesSectionId { get; set; }

        [DisableAuditing]
        public string InvoicesCompartmentId { get; set; }


        [DisableAuditing]
        [Required]
        public string ContractsSectionId { get; set; }

        [DisableAuditing]
        public string ContractsCompartmentId { get; set; }
    }
}

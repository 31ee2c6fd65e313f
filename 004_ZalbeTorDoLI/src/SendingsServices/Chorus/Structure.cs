/*
 * Plain data holder for one structure's identification, invoicing obligations and contact details,
 * with no logic of its own.
 */
namespace ZalbeTor.DoLI.SendingsServices.Chorus
{
    /// <summary>
    /// A Chorus Pro structure; ChorusStructureListDto is filled from it by matching property names,
    /// EmailAdrress included.
    /// </summary>
    public class Structure
    {
        /// <summary>
        /// Id is a numeric long, separate from the string Identifier.
        /// </summary>
        public long Id { get; set; }
        public StructureIdentifierType IdentifierType { get; set; }
        public string Identifier { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string RegistrationNumber { get; set; }
        public StructureType Type { get; set; }
        /// <summary>
        /// When a source leaves them unset, these flags stay false and the string properties stay
        /// null.
        /// </summary>
        public bool EDIRecipient { get; set; }
        public bool ManagePaymentStatus { get; set; }
        public bool MandatoryCommitment { get; set; }
        public bool MandatoryDepartment { get; set; }
        public bool MandatoryDepartmentOrCommitment { get; set; }
        public bool IsMOA { get; set; }
        public bool IsMOAOnly { get; set; }
        public bool IsActive { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        /// <summary>
        /// The copy pairs properties by name, so renaming this property here alone would stop its
        /// value from being copied.
        /// </summary>
        public string EmailAdrress { get; set; }
    }
}

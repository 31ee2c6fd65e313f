using ZalbeTor.DoLI.Addresses.Dto;

namespace ZalbeTor.DoLI.Recipients.Dto
{
    /// <summary>
    /// A recipient being edited, with its address.
    /// </summary>
    public class RecipientWithAddressEditDto : RecipientEditDto
    {
        public AddressEditDto Address { get; set; }
    }
}

namespace ZalbeTor.DoLI.Addresses.Dto
{
    /// <summary>
    /// Address shown in the sender and envelope lists.
    /// </summary>
    public class AddressListDto
    {
    }
}

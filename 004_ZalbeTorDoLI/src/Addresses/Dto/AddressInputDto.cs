namespace ZalbeTor.DoLI.Addresses.Dto
{
    /// <summary>
    /// Address given with a new recipient or envelope.
    /// </summary>
    public class AddressInputDto
    {
    }
}

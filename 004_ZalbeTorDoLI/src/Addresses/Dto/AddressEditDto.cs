namespace ZalbeTor.DoLI.Addresses.Dto
{
    /// <summary>
    /// Address of an envelope or recipient being edited.
    /// </summary>
    public class AddressEditDto
    {
    }
}

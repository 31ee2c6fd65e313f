namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    /// <summary>
    /// Host settings of the e-signature service.
    /// </summary>
    public class ContraliaEditDto
    {
    }
}

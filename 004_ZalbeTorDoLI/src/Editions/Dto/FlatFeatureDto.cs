namespace ZalbeTor.DoLI.Editions.Dto
{
    /// <summary>
    /// One feature of the flat list GetEditionForEditOutput returns.
    /// </summary>
    public class FlatFeatureDto
    {
    }
}

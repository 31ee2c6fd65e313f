namespace ZalbeTor.DoLI.SendingsServices.Chorus
{
    /// <summary>
    /// Kind of identifier of a Chorus Pro structure. No file of this library names its members.
    /// </summary>
    public enum StructureIdentifierType
    {
    }
}

namespace ZalbeTor.DoLI.SendingsServices.Chorus
{
    /// <summary>
    /// Kind of a Chorus Pro structure. No file of this library names its members.
    /// </summary>
    public enum StructureType
    {
    }
}

namespace ZalbeTor.DoLI.Operators
{
    /// <summary>
    /// A permission held by an operator; mapping counterpart of OperatorPermissionEditDto.
    /// </summary>
    public class OperatorPermission
    {
    }
}

/*
 * Three options, All, AtLeastOne and None, with the values 0, 1 and 3.
 */
namespace ZalbeTor.DoLI.Common
{
    public enum Bitwise
    {
        All = 0,
        AtLeastOne = 1,
        None = 3,
    }
}

/*
 * Envelope type that the envelope DTOs map to and from through AutoMapper.
 */
namespace ZalbeTor.DoLI.Sendings
{
    public class Envelope
    {
    }
}

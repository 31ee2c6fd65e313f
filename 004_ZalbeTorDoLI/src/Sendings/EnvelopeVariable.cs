/*
 * Target of the EnvelopeVariableInputDto mapping and source of EnvelopeVariableListDto.
 */
namespace ZalbeTor.DoLI.Sendings
{
    public class EnvelopeVariable
    {
    }
}

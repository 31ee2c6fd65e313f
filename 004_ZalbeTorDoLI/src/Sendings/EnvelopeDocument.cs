/*
 * Target of the EnvelopeDocumentInputDto mapping and source of EnvelopeDocumentListDto.
 */
namespace ZalbeTor.DoLI.Sendings
{
    public class EnvelopeDocument
    {
    }
}

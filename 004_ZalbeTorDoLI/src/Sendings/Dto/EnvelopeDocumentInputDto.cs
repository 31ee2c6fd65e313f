using Abp.AutoMapper;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    [AutoMapTo(typeof(EnvelopeDocument))]
    public class EnvelopeDocumentInputDto
    {
        /// <summary>
        /// Le document de la GED à lier à l'enveloppe. 
        /// Cela permettra ultérieurement de calculer le prix de l'enveloppe suivant une grille tarifaire. 
        /// On peut sans risque le renseigner sur les documents de type pièce jointe.
        /// </summary>
        public int? DocumentId { get; set; }

        /// <summary>
        /// PageFrom and PageTo default to zero when omitted; nothing here checks that PageFrom is
        /// not after PageTo.
        /// </summary>
        public int PageFrom { get; set; }

        public int PageTo { get; set; }
    }
}

/*
 * Paged query for Chorus departments, selected by Identifier. The constructor zeroes the obsolete
 * StructureId and sets Identifier to an empty string, so it starts non-null. Normalize defaults
 * sorting to Code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services.Dto;
using Abp.Runtime.Validation;
using ZalbeTor.DoLI.Dto;
using ZalbeTor.DoLI.SendingsServices.Dto;
using ZalbeTor.DoLI.Recipients;

namespace ZalbeTor.DoLI.SendingsServices.Dto
{
    public class GetChorusDepartmentsInput : PagedSortedAndFilteredInputDto, IShouldNormalize
    {
        public GetChorusDepartmentsInput()
        {
            StructureId = 0;
            Identifier = "";
        }

        /// <summary>
        /// Obsolete makes any compile-time use of this property raise a warning.
        /// </summary>
        [Obsolete]
        public long StructureId { get; set; }
        
        public string Identifier { get; set; }

        [Obsolete("Utilisez la fonction de recherche des structures pour obtenir un identifiant")]
        public string SearchKeywords { get; set; }
        
        public void Normalize()
        {
            if (string.IsNullOrEmpty(Sorting))
            {
                // Null or empty Sorting becomes "Code"; a value the caller sent is kept.
                Sorting = "Code";
            }
        }
    }
}

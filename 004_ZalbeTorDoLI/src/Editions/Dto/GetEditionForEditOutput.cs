/*
 * Returns an edition for editing together with its current feature values and the flat list of
 * available features.
 */
using System.Collections.Generic;
using Abp.Application.Services.Dto;

namespace ZalbeTor.DoLI.Editions.Dto
{
    public class GetEditionForEditOutput
    {
        public EditionEditDto Edition { get; set; }

        public List<NameValueDto> FeatureValues { get; set; }

        public List<FlatFeatureDto> Features { get; set; }
    }
}

/*
 * Maps a layout page both ways, with its short id, its name and a list of its texts.
 */
using System.Collections.Generic;
using Abp.AutoMapper;

namespace ZalbeTor.DoLI.DocumentLayouts.Dto
{
    [AutoMap(typeof (DocumentLayoutPage))]
    public class DocumentLayoutPageDto
    {
        public short Id { get; set; }

        public string Name { get; set; }

        public List<string> Texts { get; set; }
    }
}

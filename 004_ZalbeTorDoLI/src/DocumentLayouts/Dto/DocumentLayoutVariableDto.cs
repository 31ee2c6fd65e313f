using System.Collections.Generic;
using Abp.AutoMapper;

namespace ZalbeTor.DoLI.DocumentLayouts.Dto
{
    /// <summary>
    /// Mapped in both directions with DocumentLayoutVariable. It extends the document class
    /// variable fields with position, substring, split and trim settings.
    /// </summary>
    [AutoMap(typeof (DocumentLayoutVariable))]
    public class DocumentLayoutVariableDto
    {
        public short Id { get; set; }

        public DocumentVariableType Type { get; set; }

        public DocumentValueType ValueType { get; set; }

        public bool IsKey { get; set; }

        public string DisplayName { get; set; }

        public string TitleRegExp { get; set; }

        public string DataRegExp { get; set; }

        /// <summary>
        /// The nullable double attribute "x"
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// The nullable double attribute "y"
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// The nullable double attribute "width"
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// The nullable double attribute "height"
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// The nullable string attribute "dateformat"
        /// </summary>
        public string InputFormat { get; set; }

        /// <summary>
        /// The nullable int16 attribute "substringindex"
        /// </summary>
        public short SubstringIndex { get; set; }

        /// <summary>
        /// The nullable int16 attribute "substringlength"
        /// </summary>
        public short SubstringLength { get; set; }

        /// <summary>
        /// The nullable string attribute "splitseparator"
        /// </summary>
        public string SplitSeparator { get; set; }

        /// <summary>
        /// The nullable int16 attribute "splitindex"
        /// </summary>
        public short SplitIndex { get; set; }

        /// <summary>
        /// The boolean attribute "trimLeft"
        /// </summary>
        public bool TrimLeft { get; set; }

        /// <summary>
        /// The boolean attribute "trimRight"
        /// </summary>
        public bool TrimRight { get; set; }

        /// <summary>
        /// The boolean attribute "removeSpaces"
        /// </summary>
        public bool RemoveSpaces { get; set; }

        /// <summary>
        /// Page Ids are shorts, which matches DocumentLayoutPageDto.Id.
        /// </summary>
        public List<short> PageIds { get; set; }

        /// <summary>
        /// The boolean attribute "everypages"
        /// </summary>
        public bool EveryPages { get; set; }

        /// <summary>
        /// Defaults give SubstringIndex 1, SubstringLength -1, an empty separator, SplitIndex 0,
        /// all trims off, no pages listed and EveryPages true. A new variable therefore applies to
        /// every page even though PageIds is empty.
        /// </summary>
        public DocumentLayoutVariableDto()
        {
            SubstringIndex = 1;
            SubstringLength = -1;
            SplitSeparator = "";
            SplitIndex = 0;

            TrimLeft = false;
            TrimRight = false;
            RemoveSpaces = false;

            PageIds = new List<short>();
            EveryPages = true;
        }
    }
}

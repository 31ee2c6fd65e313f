namespace ZalbeTor.DoLI.DocumentLayouts.Dto
{
    /// <summary>
    /// One variable of a document class; the layout variable DTO carries these fields and adds
    /// position and text-cleanup options.
    /// </summary>
    public class DocumentClassVariableDto
    {
        /// <summary>
        /// Id is a short, which limits values to -32768..32767.
        /// </summary>
        public short Id { get; set; }

        public DocumentVariableType Type { get; set; }

        /// <summary>
        /// The nullable string attribute "displayname"
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// The nullable string attribute "titleregexp"
        /// </summary>
        public string TitleRegExp { get; set; }

        /// <summary>
        /// The nullable string attribute "dataregexp"
        /// </summary>
        public string DataRegExp { get; set; }
    }
}

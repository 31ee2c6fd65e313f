/*
 * Describes a document class with its Guid id, caption, sending type, recipient type and variable
 * definitions.
 */
using System;
using System.Collections.Generic;
using ZalbeTor.DoLI.Recipients;
using ZalbeTor.DoLI.Sendings;

namespace ZalbeTor.DoLI.DocumentLayouts.Dto
{
    public class DocumentClassDto
    {
        public Guid Id { get; set; }

        public string Caption { get; set; }

        public SendingType SendingType { get; set; }

        public RecipientType RecipientType { get; set; }

        public List<DocumentClassVariableDto> Variables { get; set; }

        public DocumentClassDto()
        {
            // The list starts empty, so callers can add variables without first checking for null.
            Variables = new List<DocumentClassVariableDto>();
        }
    }
}

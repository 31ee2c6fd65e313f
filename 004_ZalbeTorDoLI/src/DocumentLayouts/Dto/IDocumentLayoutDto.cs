/*
 * Shape of a document layout: a name, its document class, and lists of pages, variables and merged
 * documents, all settable.
 */
using System.Collections.Generic;

namespace ZalbeTor.DoLI.DocumentLayouts.Dto
{
    public interface IDocumentLayoutDto
    {
        string Name { get; set; }

        DocumentClassDto DocumentClass { get; set; }

        List<DocumentLayoutPageDto> Pages { get; set; }

        List<DocumentLayoutVariableDto> Variables { get; set; }

        List<DocumentLayoutMergedDocumentDto> MergedDocuments { get; set; }
    }
}

// Stand-in for Xceed.Words.NET's DocX (not served here): DocX.Load(path).Text, reading the
// .docx through DocumentFormat.OpenXml.
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Word = DocumentFormat.OpenXml.Wordprocessing;

namespace Xceed.Words.NET
{
    public class DocX : IDisposable
    {
        private readonly WordprocessingDocument document;

        private DocX(WordprocessingDocument document)
        {
            this.document = document;
        }

        public static DocX Load(string filename) => new DocX(WordprocessingDocument.Open(filename, false));

        /// <summary>The document's paragraphs, one per line.</summary>
        public string Text => string.Join("\n", document.MainDocumentPart.Document.Body.Descendants<Word.Paragraph>().Select(p => p.InnerText));

        public void Dispose() => document.Dispose();
    }
}

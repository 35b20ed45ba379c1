// Stand-in for iText's PDF text extraction (not served here): PdfReader, PdfDocument, GetPage
// and PdfTextExtractor with the simple strategy, reading the PDF through PdfPig.
using System;
using System.Linq;
using Pig = UglyToad.PdfPig;

namespace iText.Kernel.Pdf
{
    public class PdfReader : IDisposable
    {
        internal readonly string FileName;

        public PdfReader(string filename)
        {
            FileName = filename;
        }

        public void Dispose()
        {
        }
    }

    public class PdfDocument : IDisposable
    {
        private readonly Pig.PdfDocument document;

        public PdfDocument(PdfReader reader)
        {
            document = Pig.PdfDocument.Open(reader.FileName);
        }

        public int GetNumberOfPages() => document.NumberOfPages;

        /// <summary>Page by its 1-based number.</summary>
        public PdfPage GetPage(int pageNum) => new PdfPage(document.GetPage(pageNum));

        public void Dispose() => document.Dispose();
    }

    public class PdfPage
    {
        internal readonly Pig.Content.Page Page;

        internal PdfPage(Pig.Content.Page page)
        {
            Page = page;
        }
    }
}

namespace iText.Kernel.Pdf.Canvas.Parser.Listener
{
    public interface ITextExtractionStrategy
    {
    }

    /// <summary>Text in content order, words separated by spaces and lines by line breaks.</summary>
    public class SimpleTextExtractionStrategy : ITextExtractionStrategy
    {
    }
}

namespace iText.Kernel.Pdf.Canvas.Parser
{
    using iText.Kernel.Pdf.Canvas.Parser.Listener;

    public static class PdfTextExtractor
    {
        public static string GetTextFromPage(PdfPage page, ITextExtractionStrategy strategy)
        {
            var lines = page.Page.GetWords()
                .GroupBy(w => Math.Round(w.BoundingBox.Bottom))
                .OrderByDescending(line => line.Key)
                .Select(line => string.Join(" ", line.OrderBy(w => w.BoundingBox.Left).Select(w => w.Text)));
            return string.Join("\n", lines) + "\n";
        }
    }
}

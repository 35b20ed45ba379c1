using System.IO;
using System.Text;

namespace DevDiaryControls
{
    /// <summary>
    /// Builds or extends an .rtf minutes file as RTF text: load, append formatted parts, save.
    /// A fresh handler starts an empty document.
    /// </summary>
    public class RTFFileHandler
    {
        /// <summary>
        /// There is no closing brace here because SaveRTFFile adds it. \fs22 counts half-points, so
        /// the text is 11 pt.
        /// </summary>
        private const string Header = "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Calibri;}}\\f0\\fs22 ";
        private StringBuilder body = new StringBuilder(Header);

        public void LoadRTFFile(string path)
        {
            string content = File.ReadAllText(path);
            // Cutting off the last brace reopens the document group, so appended text lands inside
            // it. With no brace at all, the file's text is discarded and a fresh header is used.
            int closingBraceIndex = content.LastIndexOf('}');
            body = new StringBuilder(closingBraceIndex < 0 ? Header : content.Substring(0, closingBraceIndex));
        }

        public void SaveRTFFile(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, body + "}", Encoding.ASCII);
        }

        // Text is always appended at the end of the document.
        public void MoveCursorToEnd()
        {
        }

        public void InsertLineBreak()
        {
            body.Append("\\par\r\n");
        }

        public void InsertSubheading(string text)
        {
            // \fs28 is 14 pt. The braces end the bold and the size with the text.
            body.Append("{\\b\\fs28 ").Append(Escape(text)).Append("}");
        }

        public void InsertText(string text)
        {
            body.Append(Escape(text));
        }

        public void InsertBoldText(string text)
        {
            body.Append("{\\b ").Append(Escape(text)).Append("}");
        }

        private static string Escape(string text)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in text ?? "")
            {
                if (c == '\\' || c == '{' || c == '}')
                    escaped.Append('\\').Append(c);
                else if (c == '\n')
                    escaped.Append("\\par\r\n");
                else if (c == '\r')
                    continue;
                else if (c > 127)
                    escaped.Append("\\u").Append((int)(short)c).Append('?');
                else
                    escaped.Append(c);
            }
            return escaped.ToString();
        }
    }
}

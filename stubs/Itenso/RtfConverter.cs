// Stand-in for the Itenso RTF converter (Itenso.Rtf.*), which no registry here serves:
// only the members that EasyTables calls; the conversion is handed on to the RtfPipe package.

namespace Itenso.Rtf
{
    /// <summary>An RTF document.</summary>
    public interface IRtfDocument
    {
        /// <summary>The document's RTF text.</summary>
        string Rtf { get; }
    }

    /// <summary>Listens to the interpreter while it builds a document.</summary>
    public interface IRtfInterpreterListener
    {
    }
}

namespace Itenso.Rtf.Support
{
    /// <summary>Builds RTF documents.</summary>
    public static class RtfInterpreterTool
    {
        /// <summary>Builds a document from RTF text.</summary>
        public static IRtfDocument BuildDoc(string rtf, params IRtfInterpreterListener[] listeners)
        {
            return new RtfDocument(rtf);
        }

        private sealed class RtfDocument : IRtfDocument
        {
            public RtfDocument(string rtf)
            {
                Rtf = rtf;
            }

            public string Rtf { get; private set; }
        }
    }
}

namespace Itenso.Rtf.Converter.Html
{
    /// <summary>Converts an RTF document to HTML.</summary>
    public class RtfHtmlConverter
    {
        private readonly IRtfDocument document;

        /// <summary>Constructor.</summary>
        public RtfHtmlConverter(IRtfDocument document)
        {
            this.document = document;
        }

        /// <summary>Gets the document as HTML.</summary>
        public string Convert()
        {
            return RtfPipe.Rtf.ToHtml(document.Rtf);
        }
    }
}

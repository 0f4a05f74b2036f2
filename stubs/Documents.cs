// Stand-in for the document library that Program.cs imports: only the members it calls,
// writing the PDF with PDFsharp.
using System.IO.Compression;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using Telerik.Windows.Documents.Fixed.Model.Fonts;
using Telerik.Windows.Documents.Flow.Model;

namespace Telerik.Windows.Documents.Fixed.Model.Fonts
{
    public class FontsRepository : IFontResolver
    {
        private static readonly Dictionary<string, byte[]> Fonts = new();

        static FontsRepository() => GlobalFontSettings.FontResolver = new FontsRepository();

        public static void RegisterFont(FontFamily fontFamily, FontStyles fontStyle, FontWeights fontWeight, byte[] data) =>
            Fonts[FaceName(fontFamily.Source, fontStyle, fontWeight)] = data;

        internal static string FaceName(string family, FontStyles style, FontWeights weight) => $"{family} {style} {weight}";

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
            Fonts.ContainsKey(familyName) ? new(familyName) : null;

        public byte[] GetFont(string faceName) => Fonts[faceName];
    }
}

namespace Telerik.Windows.Documents.Flow.Model
{
    public class RadFlowDocument
    {
        internal readonly List<List<Run>> Paragraphs = new();
    }

    internal record Run(string Text, string Family, bool Italic, bool Bold);
}

namespace Telerik.Windows.Documents.Flow.FormatProviders.Docx
{
    public class DocxFormatProvider
    {
        /// <summary>
        /// Keeps only run text, the ascii font name and italic or bold markers from
        /// word/document.xml, while Telerik's importer also reads styles, tables and sections.
        /// </summary>
        public RadFlowDocument Import(byte[] input)
        {
            using ZipArchive archive = new ZipArchive(new MemoryStream(input));
            XDocument xml = XDocument.Load(archive.GetEntry("word/document.xml").Open());
            XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            RadFlowDocument document = new RadFlowDocument();
            foreach (XElement paragraph in xml.Descendants(w + "p"))
            {
                document.Paragraphs.Add(paragraph.Descendants(w + "r").Select(run => new Run(
                    string.Concat(run.Descendants(w + "t").Select(text => text.Value)),
                    (string)run.Descendants(w + "rFonts").FirstOrDefault()?.Attribute(w + "ascii"),
                    run.Descendants(w + "i").Any(),
                    run.Descendants(w + "b").Any())).ToList());
            }

            return document;
        }
    }
}

namespace Telerik.Windows.Documents.Flow.FormatProviders.Pdf
{
    public class PdfFormatProvider
    {
        /// <summary>
        /// Puts every paragraph on one page in 12-point text, 20 points apart and unwrapped, while
        /// Telerik's exporter lays content out over as many pages as needed.
        /// </summary>
        public byte[] Export(RadFlowDocument document)
        {
            PdfDocument pdf = new PdfDocument();
            XGraphics graphics = XGraphics.FromPdfPage(pdf.AddPage());
            double y = 50;
            foreach (List<Run> paragraph in document.Paragraphs)
            {
                double x = 40;
                foreach (Run run in paragraph)
                {
                    XFont font = new XFont(FontsRepository.FaceName(run.Family, run.Italic ? FontStyles.Italic : FontStyles.Normal, run.Bold ? FontWeights.Bold : FontWeights.Normal), 12);
                    graphics.DrawString(run.Text, font, XBrushes.Black, x, y);
                    x += graphics.MeasureString(run.Text, font).Width;
                }

                y += 20;
            }

            MemoryStream stream = new MemoryStream();
            pdf.Save(stream);
            return stream.ToArray();
        }
    }
}

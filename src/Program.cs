using System.IO;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Documents.Fixed.Model.Fonts;
using Telerik.Windows.Documents.Flow.FormatProviders.Docx;
using Telerik.Windows.Documents.Flow.FormatProviders.Pdf;
using Telerik.Windows.Documents.Flow.Model;
using System.Diagnostics;

namespace ArialNarrowItalicAndBoldExportDemo
{
    class Program
    {
        static void Main()
        {
            // Fonts must be registered before the export, since the PDF export picks embedded
            // fonts by family, style and weight from the repository.
            RegisterWrongFontPaths();

            // You could use any .docx file to demonstrate the functionality.
            // We use this particular test file for convenience
            const string TestFileName = "Releway.docx";

            // Import .docx document
            string fullPath = Path.GetFullPath(TestFileName);
            // Throws if the test file is not in the working directory.
            byte[] content = File.ReadAllBytes(fullPath);
            DocxFormatProvider docxProvider = new DocxFormatProvider();
            RadFlowDocument document = docxProvider.Import(content);

            // Export as .pdf document
            const string OutputFileName = "Releway.pdf";
            // Deleting first means a failed export leaves no stale PDF that could be mistaken for
            // the new result.
            if (File.Exists(OutputFileName))
            {
                File.Delete(OutputFileName);
            }

            byte[] renderedBytes = new PdfFormatProvider().Export(document);
            File.WriteAllBytes(OutputFileName, renderedBytes);

            // operating system specific
            Process.Start(new ProcessStartInfo(OutputFileName) { UseShellExecute = true });
        }

        // Registers the font files under a family name that differs from the fonts' real family
        private static void RegisterWrongFontPaths()
        {
            // Each family, style and weight combination maps to one font file; a missing file
            // throws here and stops the demo before any import.
            FontsRepository.RegisterFont(new FontFamily("Releway"), FontStyles.Normal, FontWeights.Bold, File.ReadAllBytes("Raleway-Bold.ttf"));
            FontsRepository.RegisterFont(new FontFamily("Releway"), FontStyles.Italic, FontWeights.Bold, File.ReadAllBytes("Raleway-BoldItalic.ttf"));
            FontsRepository.RegisterFont(new FontFamily("Releway"), FontStyles.Italic, FontWeights.Normal, File.ReadAllBytes("Raleway-Italic.ttf"));
            FontsRepository.RegisterFont(new FontFamily("Releway"), FontStyles.Normal, FontWeights.Normal, File.ReadAllBytes("Raleway-Regular.ttf"));
            // A document run asking for another weight or style under this family gets no exact
            // match from these five entries.
            FontsRepository.RegisterFont(new FontFamily("Releway"), FontStyles.Normal, FontWeights.ExtraBold, File.ReadAllBytes("Raleway-ExtraBold.ttf"));
        }
    }
}

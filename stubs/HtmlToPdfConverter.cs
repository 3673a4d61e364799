// Stand-in for NReco.PdfGenerator, which is not served: GeneratePdf hands the HTML to Debian's
// wkhtmltopdf and returns the PDF that it writes.
using System;
using System.Diagnostics;
using System.IO;

namespace NReco.PdfGenerator
{
    public class HtmlToPdfConverter
    {
        public byte[] GeneratePdf(string htmlContent)
        {
            string html = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".html");
            string pdf = Path.ChangeExtension(html, ".pdf");
            File.WriteAllText(html, htmlContent);
            try
            {
                using (Process process = Process.Start(new ProcessStartInfo("wkhtmltopdf", "-q \"" + html + "\" \"" + pdf + "\"") { UseShellExecute = false }))
                    process.WaitForExit();
                return File.ReadAllBytes(pdf);
            }
            finally
            {
                File.Delete(html);
                File.Delete(pdf);
            }
        }
    }
}

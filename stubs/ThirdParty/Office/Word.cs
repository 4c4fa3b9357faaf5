// Stand-in for Microsoft.Office.Interop.Word (Word automation). There is no Word here: a document is
// converted to PDF by LibreOffice (soffice --headless --convert-to pdf) where it is installed;
// otherwise the export throws.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    public enum WdExportFormat { wdExportFormatPDF = 17, wdExportFormatXPS = 18 }
    public enum WdExportOptimizeFor { wdExportOptimizeForPrint = 0, wdExportOptimizeForOnScreen = 1 }
    public enum WdExportRange { wdExportAllDocument = 0 }
    public enum WdExportItem { wdExportDocumentContent = 0 }
    public enum WdExportCreateBookmarks { wdExportCreateNoBookmarks = 0, wdExportCreateHeadingBookmarks = 1, wdExportCreateWordBookmarks = 2 }

    /// <summary>The Word application: gives access to the documents.</summary>
    public class ApplicationClass
    {
        private Documents FDocuments = new Documents();

        public Documents Documents { get { return FDocuments; } }

        public void Quit(ref object ASaveChanges, ref object AOriginalFormat, ref object ARouteDocument)
        {
        }
    }

    /// <summary>Open documents.</summary>
    public class Documents
    {
        /// <summary>Opens a document file; the other Word options are ignored.</summary>
        public Document Open(object AFileName, params object[] AOptions)
        {
            string LFileName = Convert.ToString(AFileName);
            if (!File.Exists(LFileName))
                throw new FileNotFoundException("Document not found: " + LFileName, LFileName);
            return new Document(LFileName);
        }
    }

    /// <summary>An open document.</summary>
    public class Document
    {
        private string FFileName;

        internal Document(string AFileName)
        {
            FFileName = AFileName;
        }

        /// <summary>Writes the document as PDF through LibreOffice; throws when LibreOffice is missing or fails.</summary>
        public void ExportAsFixedFormat(string AOutputFileName, WdExportFormat AExportFormat, bool AOpenAfterExport,
            WdExportOptimizeFor AOptimizeFor, WdExportRange ARange, int AFrom, int ATo, WdExportItem AItem,
            bool AIncludeDocProps, bool AKeepIRM, WdExportCreateBookmarks ACreateBookmarks, bool ADocStructureTags,
            bool ABitmapMissingFonts, bool AUseISO19005_1, ref object AFixedFormatExtClassPtr)
        {
            // Word can also export XPS and honours the range, optimization, bookmark and tagging
            // arguments. This stub accepts PDF only, ignores those arguments and always converts
            // the whole file.
            if (AExportFormat != WdExportFormat.wdExportFormatPDF)
                throw new NotSupportedException("Only PDF export is supported.");
            string LOutDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(LOutDir);
            try
            {
                ProcessStartInfo LInfo = new ProcessStartInfo("soffice",
                    "--headless --convert-to pdf --outdir \"" + LOutDir + "\" \"" + FFileName + "\"");
                LInfo.UseShellExecute = false;
                LInfo.CreateNoWindow = true;
                Process LProcess;
                try
                {
                    LProcess = Process.Start(LInfo);
                }
                catch (Win32Exception e)
                {
                    throw new NotSupportedException("Word is not available and LibreOffice (soffice) is not installed: the document can't be converted to PDF.", e);
                }
                using (LProcess)
                {
                    if (!LProcess.WaitForExit(120000))
                    {
                        LProcess.Kill();
                        throw new TimeoutException("LibreOffice did not finish converting " + FFileName);
                    }
                }
                string LPdf = Path.Combine(LOutDir, Path.GetFileNameWithoutExtension(FFileName) + ".pdf");
                if (!File.Exists(LPdf))
                    throw new IOException("LibreOffice could not convert " + FFileName + " to PDF.");
                if (File.Exists(AOutputFileName))
                    File.Delete(AOutputFileName);
                File.Move(LPdf, AOutputFileName);
            }
            finally
            {
                Directory.Delete(LOutDir, true);
            }
        }

        /// <summary>
        /// In Word, Close closes the document. Here it does nothing, since a Document holds only
        /// its file name.
        /// </summary>
        public void Close(ref object ASaveChanges, ref object AOriginalFormat, ref object ARouteDocument)
        {
        }
    }
}

// Stand-in for iTextSharp (iTextSharp.text, iTextSharp.text.pdf): the few members that stamp an image
// on the pages of a PDF, handed on to PDFsharp. Coordinates are iText's: points, origin bottom left.
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace iTextSharp.text
{
    /// <summary>A page size in points.</summary>
    public class Rectangle
    {
        public Rectangle(float AWidth, float AHeight)
        {
            Width = AWidth;
            Height = AHeight;
        }

        public float Width { get; private set; }
        public float Height { get; private set; }
    }

    /// <summary>An image file to draw on a page at an absolute position.</summary>
    public class Image
    {
        internal XImage FImage;

        private Image(XImage AImage)
        {
            FImage = AImage;
        }

        public static Image GetInstance(string AFileName)
        {
            return new Image(XImage.FromFile(AFileName));
        }

        public float Width { get { return (float)FImage.PointWidth; } }
        public float Height { get { return (float)FImage.PointHeight; } }
        /// <summary>Kept only; PDFsharp draws the image as it is.</summary>
        public float GrayFill { get; set; }
        public float AbsoluteX { get; private set; }
        public float AbsoluteY { get; private set; }

        public void SetAbsolutePosition(float AX, float AY)
        {
            AbsoluteX = AX;
            AbsoluteY = AY;
        }
    }
}

namespace iTextSharp.text.pdf
{
    /// <summary>A PDF file read for stamping.</summary>
    public class PdfReader
    {
        internal PdfDocument FDocument;

        public PdfReader(string AFileName)
        {
            FDocument = PdfSharp.Pdf.IO.PdfReader.Open(AFileName, PdfDocumentOpenMode.Modify);
        }

        public int NumberOfPages { get { return FDocument.PageCount; } }

        /// <summary>Size of a page; pages count from 1.</summary>
        public iTextSharp.text.Rectangle GetPageSize(int APage)
        {
            PdfPage LPage = FDocument.Pages[APage - 1];
            return new iTextSharp.text.Rectangle((float)LPage.Width.Point, (float)LPage.Height.Point);
        }

        public void Close()
        {
            FDocument = null;
        }
    }

    /// <summary>Writes a read PDF, with what was added to its pages, to a stream on Close.</summary>
    public class PdfStamper
    {
        private PdfReader FReader;
        private Stream FOutput;

        public PdfStamper(PdfReader AReader, Stream AOutput)
        {
            FReader = AReader;
            FOutput = AOutput;
        }

        /// <summary>The layer under the existing content of a page; pages count from 1.</summary>
        public PdfContentByte GetUnderContent(int APage)
        {
            return new PdfContentByte(FReader.FDocument.Pages[APage - 1]);
        }

        public void Close()
        {
            FReader.FDocument.Save(FOutput, false);
            FOutput.Close();
        }
    }

    /// <summary>Drawing on one page, beneath its content.</summary>
    public class PdfContentByte
    {
        private PdfPage FPage;

        internal PdfContentByte(PdfPage APage)
        {
            FPage = APage;
        }

        public void AddImage(iTextSharp.text.Image AImage)
        {
            using (XGraphics LGraphics = XGraphics.FromPdfPage(FPage, XGraphicsPdfPageOptions.Prepend))
                LGraphics.DrawImage(AImage.FImage, AImage.AbsoluteX, FPage.Height.Point - AImage.AbsoluteY - AImage.Height,
                    AImage.Width, AImage.Height);
        }
    }
}

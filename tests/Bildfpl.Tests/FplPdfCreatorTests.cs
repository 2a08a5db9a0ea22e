using System.IO;
using System.Text;
using BildfplBL.Entities;
using BildfplBL.Serializers;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Bildfpl.Tests
{
	public class FplPdfCreatorTests
	{
		private static PdfDocument CreateAndRead(Fpl fpl, FplPdfCreatorSettings settings = null)
		{
			string path = Path.GetTempFileName();
			try
			{
				new FplPdfCreator(fpl, settings ?? new FplPdfCreatorSettings(FplSettings.DefaultSettings)).CreatePDF(path);
				return PdfReader.Open(path, PdfDocumentOpenMode.Import);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void GraphIsOneLandscapeA4Page()
		{
			PdfDocument doc = CreateAndRead(FplSerializerTests.CreateFpl());
			Assert.Equal(1, doc.PageCount);
			Assert.Equal(842, doc.Pages[0].MediaBox.Width, 0);
			Assert.Equal(595, doc.Pages[0].MediaBox.Height, 0);
		}

		[Fact]
		public void TitleIsDrawnInTheTitleColour()
		{
			var settings = new FplPdfCreatorSettings(FplSettings.DefaultSettings) { TitleColor = XColor.FromArgb(0, 128, 0) };
			PdfDocument doc = CreateAndRead(FplSerializerTests.CreateFpl(), settings);
			string content = Encoding.ASCII.GetString(doc.Pages[0].Contents.Elements.GetDictionary(0).Stream.UnfilteredValue);
			Assert.Matches(@"0 0\.502 0 rg\s[^()]*\(Strecke 1\) Tj", content);
		}

		[Fact]
		public void EmptyScheduleAndLongLegendTexts()
		{
			Assert.Equal(1, CreateAndRead(new Fpl()).PageCount);

			var font = new XFont("Arial", 10);
			var gfx = XGraphics.FromPdfPage(new PdfDocument().AddPage());
			XSize oneLine = gfx.MeasureString("Regionalbahn", font, XStringFormats.TopLeft, 100);
			XSize wrapped = gfx.MeasureString("Regionalbahn hält an allen Bahnhöfen der Strecke", font, XStringFormats.TopLeft, 100);
			Assert.True(wrapped.Width <= 100);
			Assert.True(wrapped.Height >= 3 * oneLine.Height);
		}
	}
}

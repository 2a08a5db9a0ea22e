/*
 * Renders timetables to a temporary PDF with FplPdfCreator, reads the file back and checks the
 * page size, the hour labels and the title colour in the raw page operators. The tests also check
 * how MeasureString wraps long legend text.
 */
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
				// Runs even when creating or reading the PDF throws, so no temporary file is left
				// behind.
				File.Delete(path);
			}
		}

		private static string PageContent(PdfDocument doc)
		{
			// Decodes only the first content stream of page one. UnfilteredValue undoes the
			// stream's compression so that operators such as Tj and rg can be matched as text.
			return Encoding.ASCII.GetString(doc.Pages[0].Contents.Elements.GetDictionary(0).Stream.UnfilteredValue);
		}

		[Fact]
		public void GraphIsOneLandscapeA4PageOverTheHoursOfItsTimes()
		{
			PdfDocument doc = CreateAndRead(FplSerializerTests.CreateFpl());
			Assert.Equal(1, doc.PageCount);
			// 842 by 595 points is A4 (297 by 210 mm) lying sideways.
			Assert.Equal(842, doc.Pages[0].MediaBox.Width, 0);
			Assert.Equal(595, doc.Pages[0].MediaBox.Height, 0);

			// A time typed on a later day than the others keeps the axis on the hours 7 to 9.
			Fpl fpl = FplSerializerTests.CreateFpl();
			fpl.Trains[0].Stops[1].Arrival = FplSerializerTests.At(7, 10).AddDays(1);
			string content = PageContent(CreateAndRead(fpl));
			// "(9) Tj" draws the string 9, so the axis must end at the hour 9 and not at 10.
			Assert.Contains("(9) Tj", content);
			Assert.DoesNotContain("(10) Tj", content);
		}

		[Fact]
		public void TitleIsDrawnInTheTitleColour()
		{
			var settings = new FplPdfCreatorSettings(FplSettings.DefaultSettings) { TitleColor = XColor.FromArgb(0, 128, 0) };
			PdfDocument doc = CreateAndRead(FplSerializerTests.CreateFpl(), settings);
			// 128 / 255 rounds to 0.502 in the rg fill-colour operator. The pattern allows no
			// other string between that colour and the title text.
			Assert.Matches(@"0 0\.502 0 rg\s[^()]*\(Strecke 1\) Tj", PageContent(doc));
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
			// At 100 points wide the long text needs at least three lines of one line height each.
			Assert.True(wrapped.Height >= 3 * oneLine.Height);
		}
	}
}

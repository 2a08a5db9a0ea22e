/*
 * Holds the page layout, margins, legend width, fonts and colors used for PDF output, either as
 * fixed defaults or read from ProgSettings. Values from ProgSettings come as System.Drawing fonts
 * and colors and are converted to their PDFsharp counterparts. The static constructor runs before
 * the first instance is built, so the font resolver is in place before any XFont is created.
 */
using System.Collections.Generic;
using alleNor.CommonBL.Entities;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace BildfplBL.Serializers
{
	public class FplPdfCreatorSettings
	{
		static FplPdfCreatorSettings()
		{
			// PDFsharp 6 finds no system fonts on Linux without a resolver. Every FplPdfCreator
			// gets its fonts from these settings, so they set it up.
			if (GlobalFontSettings.FontResolver == null)
				GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
		}

		/// <summary>
		/// Builds the defaults without any stored settings: landscape A4 with a narrower 15 mm top
		/// margin and 20 mm elsewhere, a 50 mm legend, Arial throughout, black text and a dark gray
		/// axis.
		/// </summary>
		public FplPdfCreatorSettings()
		{
			PageOrientation = PageOrientation.Landscape;
			PageSize = PageSize.A4;
			TopMargin = XUnit.FromMillimeter(15);
			LeftMargin = XUnit.FromMillimeter(20);
			BottomMargin = XUnit.FromMillimeter(20);
			RightMargin = XUnit.FromMillimeter(20);
			LegendWidth = XUnit.FromMillimeter(50);
			// Sizes rank the text: 13 pt bold for the title, 11 pt for legend names (bold) and
			// axis labels, and 9 pt for additional legend text.
			LegendNameFont = new XFont("Arial", 11, XFontStyleEx.Bold, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEmbedding.Default));
			LegendNameColor = XColor.FromKnownColor(XKnownColor.Black);
			LegendAdditionalFont = new XFont("Arial", 9, XFontStyleEx.Regular, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEmbedding.Default));
			LegendAdditionalColor = XColor.FromKnownColor(XKnownColor.Black);
			AxisLabelFont = new XFont("Arial", 11, XFontStyleEx.Regular, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEmbedding.Default));
			AxisLabelColor = XColor.FromKnownColor(XKnownColor.Black);
			AxisColor = XColor.FromKnownColor(XKnownColor.DarkGray);
			TitleFont = new XFont("Arial", 13, XFontStyleEx.Bold, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEmbedding.Default));
			TitleColor = XColor.FromKnownColor(XKnownColor.Black);
		}

		/// <summary>
		/// Each key is the property name taken with nameof, so renaming a property also changes the
		/// settings key it is read from.
		/// </summary>
		public FplPdfCreatorSettings(ProgSettings settings)
		{
			PageOrientation = settings.GetValueOrDefault<PageOrientation>(nameof(PageOrientation));
			PageSize = settings.GetValueOrDefault<PageSize>(nameof(PageSize));

			TopMargin = settings.GetValueOrDefault<XUnit>(nameof(TopMargin));
			BottomMargin = settings.GetValueOrDefault<XUnit>(nameof(BottomMargin));
			LeftMargin = settings.GetValueOrDefault<XUnit>(nameof(LeftMargin));
			RightMargin = settings.GetValueOrDefault<XUnit>(nameof(RightMargin));
			LegendWidth = settings.GetValueOrDefault<XUnit>(nameof(LegendWidth));

			LegendNameFont = ToXFont(settings.GetValueOrDefault<System.Drawing.Font>(nameof(LegendNameFont)));
			// ToArgb packs alpha, red, green and blue into one int, so a stored color keeps its
			// transparency in the XColor.
			LegendNameColor = XColor.FromArgb(settings.GetValueOrDefault<System.Drawing.Color>(nameof(LegendNameColor)).ToArgb());
			LegendAdditionalFont = ToXFont(settings.GetValueOrDefault<System.Drawing.Font>(nameof(LegendAdditionalFont)));
			LegendAdditionalColor = XColor.FromArgb(settings.GetValueOrDefault<System.Drawing.Color>(nameof(LegendAdditionalColor)).ToArgb());
			AxisLabelFont = ToXFont(settings.GetValueOrDefault<System.Drawing.Font>(nameof(AxisLabelFont)));
			AxisLabelColor = XColor.FromArgb(settings.GetValueOrDefault<System.Drawing.Color>(nameof(AxisLabelColor)).ToArgb());
			AxisColor = XColor.FromArgb(settings.GetValueOrDefault<System.Drawing.Color>(nameof(AxisColor)).ToArgb());
			TitleFont = ToXFont(settings.GetValueOrDefault<System.Drawing.Font>(nameof(TitleFont)));
			TitleColor = XColor.FromArgb(settings.GetValueOrDefault<System.Drawing.Color>(nameof(TitleColor)).ToArgb());
		}

		/// <summary>
		/// Keeps the family name and the size in points. The style is a plain numeric cast, so each
		/// style flag keeps its bit value, and embedding stays Default as in the built-in fonts.
		/// </summary>
		private static XFont ToXFont(System.Drawing.Font font)
		{
			return new XFont(font.Name, font.SizeInPoints, (XFontStyleEx)font.Style, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEmbedding.Default));
		}

		public PageOrientation PageOrientation { get; set; }
		public PageSize PageSize { get; set; }
		public XUnit TopMargin { get; set; }
		public XUnit LeftMargin { get; set; }
		public XUnit BottomMargin { get; set; }
		public XUnit RightMargin { get; set; }
		public XUnit LegendWidth { get; set; }

		public XFont LegendNameFont { get; set; }
		public XColor LegendNameColor { get; set; }
		public XFont LegendAdditionalFont { get; set; }
		public XColor LegendAdditionalColor { get; set; }
		public XFont AxisLabelFont { get; set; }
		public XColor AxisLabelColor { get; set; }
		public XColor AxisColor { get; set; }
		public XFont TitleFont { get; set; }
		public XColor TitleColor { get; set; }
	}
}

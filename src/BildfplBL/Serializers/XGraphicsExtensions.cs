using System;
using PdfSharp.Drawing;

namespace BildfplBL.Serializers
{
	public static class XGraphicsExtensions
	{
		/// <summary>
		/// The size that XTextFormatter needs to draw the text wrapped to the given width: the
		/// widest line and the height of all lines. Lines break at spaces like the formatter's.
		/// </summary>
		public static XSize MeasureString(this XGraphics gfx, string text, XFont font, XStringFormat format, double width)
		{
			double spaceWidth = gfx.MeasureString("x x", font, format).Width - gfx.MeasureString("xx", font, format).Width;
			double lineSpace = font.GetHeight();
			double maxWidth = 0, height = 0;
			foreach (string line in (text ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.None))
			{
				height += lineSpace;
				double x = 0;
				foreach (string word in line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
				{
					double wordWidth = gfx.MeasureString(word, font, format).Width;
					if (x != 0 && x + wordWidth > width)
					{
						x = 0;
						height += lineSpace;
					}
					maxWidth = Math.Max(maxWidth, x + wordWidth);
					x += wordWidth + spaceWidth;
				}
			}
			return new XSize(maxWidth, height);
		}
	}
}

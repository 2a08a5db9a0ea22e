/*
 * Builds a fresh ProgSettings on every read, filled with the page size, orientation, margins,
 * legend width, fonts, colours and window options. A caller can change or load saved values over
 * the returned object without altering the defaults that the next read returns.
 */
using System.Drawing;
using System.Windows.Forms;
using alleNor.CommonBL.Entities;
using PdfSharp;
using PdfSharp.Drawing;

namespace Bildfpl
{
	/// <summary>
	/// The program's default settings, the same values as the PDF creator's own defaults.
	/// </summary>
	public static class FplSettings
	{
		public static ProgSettings DefaultSettings
		{
			get
			{
				var settings = new ProgSettings();
				// A4 in landscape gives the 842 by 595 point page that the PDF tests check.
				settings.SetValue("PageSize", PageSize.A4);
				settings.SetValue("PageOrientation", PageOrientation.Landscape);
				// XUnit.FromMillimeter converts to points: 15 mm is 15 / 25.4 * 72, about 42.5 pt.
				settings.SetValue("TopMargin", XUnit.FromMillimeter(15));
				settings.SetValue("BottomMargin", XUnit.FromMillimeter(20));
				settings.SetValue("LeftMargin", XUnit.FromMillimeter(20));
				settings.SetValue("RightMargin", XUnit.FromMillimeter(20));
				settings.SetValue("LegendWidth", XUnit.FromMillimeter(50));
				settings.SetValue("TitleFont", new Font("Arial", 13, FontStyle.Bold));
				settings.SetValue("TitleColor", Color.Black);
				settings.SetValue("AxisLabelFont", new Font("Arial", 11));
				settings.SetValue("AxisLabelColor", Color.Black);
				settings.SetValue("AxisColor", Color.DarkGray);
				settings.SetValue("LegendNameFont", new Font("Arial", 11, FontStyle.Bold));
				settings.SetValue("LegendNameColor", Color.Black);
				settings.SetValue("LegendAdditionalFont", new Font("Arial", 9));
				settings.SetValue("LegendAdditionalColor", Color.Black);
				settings.SetValue("AutoSavePreferences", false);
				settings.SetValue("WindowState", FormWindowState.Normal);
				return settings;
			}
		}
	}
}

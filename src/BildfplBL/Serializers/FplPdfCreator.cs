/*
 * Renders a Fpl timetable as a one-page PDF chart, with time of day running left to right and
 * station distance running top to bottom, and each train drawn as a coloured line through its
 * arrival and departure points. The public CreatePDF sets up the page and the text box inside the
 * margins, then calls four drawing steps in a fixed order that share state through fields.
 * DrawTitle measures the title height. DrawAxises uses that height to lay out the plot box and
 * sets the scale factors and the minimum time and distance. DrawValues and DrawLegend depend on
 * those results, so the steps must run in this order.
 */
using BildfplBL.Entities;
using BildfplBL.Properties;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BildfplBL.Serializers
{
  public class FplPdfCreator
  {
    /// <summary>
    /// Graphics and text formatter for the single page; both are created in CreatePDF and used by
    /// every drawing step.
    /// </summary>
    private XGraphics _gfx;
    private XTextFormatter _tf;
    private double _titleHeight, _stationWidth, _distanceWidth, _numberHeight;
    /// <summary>
    /// _textBB is the page area inside the margins; _graphBB is the plot rectangle carved out of it
    /// by DrawAxises.
    /// </summary>
    private XRect _textBB, _graphBB;
    /// <summary>
    /// Points per tick of time of day (X) and per unit of distance (Y), both set in DrawAxises and
    /// used by ToXPoint.
    /// </summary>
    private double _factorX, _factorY;
    private long _minTime;
    private decimal _minDistance;
    private const long ONE_HOUR = TimeSpan.TicksPerHour;

    /// <summary>
    /// Falls back to a freshly constructed default settings object.
    /// </summary>
    public FplPdfCreator(Fpl fpl)
      : this(fpl, new FplPdfCreatorSettings())
    {
    }

    public FplPdfCreator(Fpl fpl, FplPdfCreatorSettings settings)
    {
      this.Fpl = fpl;
      this.Settings = settings;
    }

    public Fpl Fpl { get; private set; }
    public FplPdfCreatorSettings Settings { get; set; }

    public void CreatePDF(string filename)
    {
      // The using block disposes the document even if drawing or saving throws.
      using (PdfDocument doc = new PdfDocument())
      {
        this.CreatePDF(doc);
        doc.Save(filename);
        doc.Close();
      }
    }

    private void CreatePDF(PdfDocument doc)
    {
      // Only one page is ever added, so the whole timetable and legend must fit on it.
      PdfPage page = doc.AddPage();
      page.Size = this.Settings.PageSize;
      page.Orientation = this.Settings.PageOrientation;
      _gfx = XGraphics.FromPdfPage(page);
      _tf = new XTextFormatter(_gfx);
      _textBB = new XRect(this.Settings.LeftMargin.Point, this.Settings.TopMargin.Point, _gfx.PageSize.Width - this.Settings.LeftMargin.Point - this.Settings.RightMargin.Point, _gfx.PageSize.Height - this.Settings.TopMargin.Point - this.Settings.BottomMargin.Point);

      this.DrawTitle();
      this.DrawAxises();
      this.DrawValues();
      this.DrawLegend();
    }

    private void DrawLegend()
    {
      // The legend column sits at the right edge of the text box, starting two title heights down
      // like the plot, and spans the full remaining height.
      XRect bb = new XRect(_textBB.X + _textBB.Width - this.Settings.LegendWidth.Point, _textBB.Y + 2.0 * _titleHeight, this.Settings.LegendWidth.Point, _textBB.Height - 2.0 * _titleHeight);
      XBrush brush = new XSolidBrush(this.Settings.LegendNameColor);

      // offset is one and a half digit heights, which leaves room for the colour square plus a gap
      // before the text.
      double height = 0.0, offset = _numberHeight + _numberHeight / 2.0;
      foreach (Train t in this.Fpl.Trains)
      {
        // Farbe der Ganglinie
        _gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(t.Color.ToArgb())), bb.X, bb.Y + height, _numberHeight, _numberHeight);
        // Name
        XSize size = _gfx.MeasureString(t.Name, this.Settings.LegendNameFont, XStringFormats.TopLeft, this.Settings.LegendWidth.Point - offset);
        // The name is wrapped to the legend width minus the swatch offset, and its measured height
        // moves the next line down.
        _tf.DrawString(t.Name, this.Settings.LegendNameFont, brush, new XRect(bb.X + offset, bb.Y + height, size.Width, size.Height), XStringFormats.TopLeft);
        height += size.Height;
        // Zusatztext
        XSize size2 = _gfx.MeasureString(t.AdditionalText, this.Settings.LegendAdditionalFont, XStringFormats.TopLeft, this.Settings.LegendWidth.Point - offset);
        _tf.DrawString(t.AdditionalText, this.Settings.LegendAdditionalFont, new XSolidBrush(this.Settings.LegendAdditionalColor), new XRect(bb.X + offset, bb.Y + height, size2.Width, size2.Height), XStringFormats.TopLeft);
        // An extra digit height separates consecutive trains.
        height += size2.Height + _numberHeight;
      }

      // The formatter is shared, so its alignment is put back to default after the right-aligned
      // credit line below the text box.
      _tf.Alignment = XParagraphAlignment.Right;
      _tf.DrawString(Resources.Credits, this.Settings.AxisLabelFont, XBrushes.Gray, new XRect(_textBB.X, _textBB.Y + _textBB.Height + _numberHeight, _textBB.Width, _numberHeight));
      _tf.Alignment = XParagraphAlignment.Default;
    }

    private void DrawValues()
    {
      // Every stop key of every train must exist in this dictionary, or the indexer below throws
      // KeyNotFoundException.
      Dictionary<int, StopStation> stationLookup = this.Fpl.StopStations;

      // Alle Routen
      foreach (Train train in this.Fpl.Trains)
      {
        // Farbe der Ganglinie
        XPen pen = new XPen(XColor.FromArgb(train.Color.ToArgb()), 2);
        // Vorheriger Punkt
        DateTime? prevTime = null;
        decimal? prevDist = null;

        // Fahrrichtung
        bool backward = train.GetDirection() == TrainDirection.Backward;

        // Alle Stops der Route
        foreach (var stop in train.Stops.OrderBy(x => x.Key))
        {
          // Bahnhof und Zeit holen
          StopStation station = stationLookup[stop.Key];
          Stop s = stop.Value;
          // Richtungsabhänige Werte für Zeiten
          DateTime? t1 = backward ? s.Departure : s.Arrival;
          DateTime? t2 = backward ? s.Arrival : s.Departure;

          // Fahrt zum Bahnhof gefüllt? Verbindung der Punkte zeichnen
          if (prevTime != null && prevDist != null && t1 != null)
          {
            // A stop whose first time is null leaves the previous point in place, so the line
            // bridges straight over it. For example, with times at stations 1 and 3 and none at 2,
            // one segment joins 1 to 3.
            _gfx.DrawLine(pen, this.ToXPoint(prevTime.Value, prevDist.Value), this.ToXPoint(t1.Value, station.Distance));
          }

          // Zeit für neuen Punkt Ankommen
          if (t1 != null)
          {
            prevTime = t1;
            prevDist = station.Distance;
          }

          // Fahrt vom Bahnhof gefüllt? Verbindung der Punkte zeichnen
          if (prevTime != null && prevDist != null && t2 != null)
          {
            _gfx.DrawLine(pen, ToXPoint(prevTime.Value, prevDist.Value), ToXPoint(t2.Value, station.Distance));
          }

          // Zeit für neuen Punkt Abfahren
          if (t2 != null)
          {
            prevTime = t2;
            prevDist = station.Distance;
          }

        }
      }
    }

    private XPoint ToXPoint(DateTime time, decimal distance)
    {
      // Only the time of day is used, so dates are ignored. Y grows downward, so larger distances
      // plot lower. For example, with _minTime at 6:00 and _factorX of 100 points per hour, a time
      // of 7:30 maps to _graphBB.X + 150.
      return new XPoint(_graphBB.X + _factorX * (time.TimeOfDay.Ticks - _minTime), _graphBB.Y + _factorY * (double)(distance - _minDistance));
    }

    private void DrawAxises()
    {
      // Breite der Bahnhofsnamensspalte
      _stationWidth = this.Fpl.StopStations.MaxOrDefault(x => _gfx.MeasureString(x.Value.Name ?? "", this.Settings.AxisLabelFont).Width);
      // The station name column is capped at half the text width so that long names cannot squeeze
      // the plot to nothing.
      if (_stationWidth > _textBB.Width / 2.0) _stationWidth = _textBB.Width / 2.0;

      // Breite der Bahnhofsentfernungsspalte
      _distanceWidth = this.Fpl.StopStations.MaxOrDefault(x => _gfx.MeasureString(string.Format("{0} ({1})", x.Value.Distance, x.Value.DistanceRelative), this.Settings.AxisLabelFont).Width);

      // Größe einer Ziffer draucen (als grober Richtwert verwendet)
      _numberHeight = _gfx.MeasureString("0123456789:", this.Settings.AxisLabelFont).Height;
      // Bounding-Box des Graphs
      _graphBB = new XRect(_textBB.X + _stationWidth + _numberHeight, _textBB.Y + 2.0 * _titleHeight + 2.0 * _numberHeight, _textBB.Width - _stationWidth - _numberHeight - this.Settings.LegendWidth.Point - _distanceWidth - 2.0 * _numberHeight, _textBB.Height - 2.0 * _titleHeight - 4.0 * _numberHeight);

      // Achsen-Stift und Schrift-Pinsel
      XPen penAxis = new XPen(this.Settings.AxisColor);
      XBrush brushAxisLabel = new XSolidBrush(this.Settings.AxisLabelColor);

      // Überstand über Rahmen, Halbe Höhe einer Ziffer draußen
      double offset1 = _numberHeight / 2.0, offset2 = _numberHeight / 4.0;

      // Äußerer Rahmen
      _gfx.DrawRectangle(penAxis, _graphBB);

      // Kleinste und größte Entfernung ermitteln
      _minDistance = decimal.MaxValue;
      decimal maxDistance = decimal.MinValue;
      foreach (StopStation ss in this.Fpl.StopStations.Values)
      {
        if (ss.Distance < _minDistance) _minDistance = ss.Distance;
        if (ss.Distance > maxDistance) maxDistance = ss.Distance;
      }
      // Keine Entfernung gefunden => Default-Werte
      if (_minDistance == decimal.MaxValue || maxDistance == decimal.MinValue)
      {
        // With no stations, both bounds become 0, and the scale factor below becomes 0.
        maxDistance = _minDistance = 0.0M;
      }

      // Faktor um Entfernung in Bereich Plot zu bekommen
      _factorY = maxDistance != _minDistance ? _graphBB.Height / (double)(maxDistance - _minDistance) : 0.0;

      // Horizontales Gitter draußen
      foreach (StopStation ss in this.Fpl.StopStations.Values)
      {
        double y = _graphBB.Y + _factorY * (double)(ss.Distance - _minDistance);
        _gfx.DrawLine(penAxis, _graphBB.X - offset1, y, _graphBB.X + _graphBB.Width + offset1, y);
        _gfx.DrawString(ss.Name ?? "", this.Settings.AxisLabelFont, brushAxisLabel, _textBB.X, y + offset2);
        _gfx.DrawString(string.Format("{0} ({1})", ss.Distance, ss.DistanceRelative), this.Settings.AxisLabelFont, brushAxisLabel, _graphBB.X + _graphBB.Width + _numberHeight, y + offset2);
      }

      // Anderung zum nächsten Bahnhof
      _gfx.DrawString(Resources.KmDifference, this.Settings.AxisLabelFont, brushAxisLabel, _graphBB.X + _graphBB.Width + _numberHeight, _graphBB.Y + _graphBB.Height + 2.0 * _numberHeight);

      // Alle Zeiten sammeln
      _minTime = long.MaxValue;
      long maxTime = long.MinValue;
      // Null arrivals and departures are skipped. Union also drops duplicate times within a train.
      // Only the time of day counts: typed times carry the day they were typed, read ones the day they were saved.
      foreach (DateTime? time in this.Fpl.Trains.SelectMany(x => x.Stops.Select(y => y.Value.Arrival).Union(x.Stops.Select(y => y.Value.Departure))))
      {
        if (time == null) continue;
        if (time.Value.TimeOfDay.Ticks < _minTime) _minTime = time.Value.TimeOfDay.Ticks;
        if (time.Value.TimeOfDay.Ticks > maxTime) maxTime = time.Value.TimeOfDay.Ticks;
      }
      // Keine Zeit gefunden => Default-Werte
      if (_minTime == long.MaxValue || maxTime == long.MinValue)
      {
        _minTime = maxTime = 0;
      }
      // Rundung auf volle Stunde
      _minTime = (_minTime / ONE_HOUR) * ONE_HOUR;
      // The minimum is rounded down to the hour, and the maximum is always rounded up to the next
      // hour, even when it is already on the hour. For example, times from 6:20 to 8:00 give a
      // range of 6:00 to 9:00. The range is therefore at least one hour, and the division below
      // never divides by zero.
      maxTime = ((maxTime + ONE_HOUR) / ONE_HOUR) * ONE_HOUR;
      // Faktor um Zeit in Bereich Plot zu bekommen
      _factorX = _graphBB.Width / (maxTime - _minTime);

      // Vertikales Gitter drinnen
      for (long time = _minTime; time <= maxTime; time += ONE_HOUR)
      {
        double x = _graphBB.X + _factorX * (time - _minTime);
        _gfx.DrawLine(penAxis, x, _graphBB.Y - offset1, x, _graphBB.Y + _graphBB.Height + offset1);
        // Only the hour of the day is shown, so the closing line of a chart that reaches midnight reads 0.
        string s = new DateTime(time).Hour.ToString();
        XSize size = _gfx.MeasureString(s, this.Settings.AxisLabelFont);
        // Each hour label is centred on its line and drawn both above and below the plot.
        double off = size.Width / 2.0;
        _gfx.DrawString(s, this.Settings.AxisLabelFont, brushAxisLabel, x - off, _graphBB.Y - _numberHeight);
        _gfx.DrawString(s, this.Settings.AxisLabelFont, brushAxisLabel, x - off, _graphBB.Y + _graphBB.Height + 2.0 * _numberHeight);
      }
    }

    private void DrawTitle()
    {
      // Titel
      _titleHeight = _gfx.MeasureString(this.Fpl.Title ?? "", this.Settings.TitleFont).Height;
      _gfx.DrawString(this.Fpl.Title ?? "", this.Settings.TitleFont, new XSolidBrush(this.Settings.TitleColor), _textBB.X, _textBB.Y + _titleHeight);
    }
  }
}

// Plain stand-in for the StockChartX ActiveX chart (AxSTOCKCHARTXLib.AxStockChartX): keeps the
// series the view adds, by name, with their values, and paints them plainly.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using STOCKCHARTXLib;

namespace AxSTOCKCHARTXLib
{
  public class ChartSeries
  {
    public SeriesType Type { get; set; }
    public readonly List<DateTime> Dates = new List<DateTime>();
    public readonly List<double> Values = new List<double>();
  }

  public class AxStockChartX : Control
  {
    /// <summary>
    /// Series by name, in the order they were added; a candle is drawn from the four candle series
    /// taken as open, high, low and close.
    /// </summary>
    public readonly Dictionary<string, ChartSeries> Series = new Dictionary<string, ChartSeries>();

    public AxStockChartX()
    {
      DoubleBuffered = true;
      BackColor = Color.White;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      ChartSeries volume = Series.Values.FirstOrDefault(s => s.Type == SeriesType.stVolumeChart);
      List<ChartSeries> prices = Series.Values.Where(s => s != volume && s.Values.Count > 0).ToList();
      if (prices.Count == 0)
        return;
      int count = prices[0].Values.Count;
      float step = (float)ClientSize.Width / count, priceHeight = ClientSize.Height * 0.7f;
      double min = prices.SelectMany(s => s.Values).Min(), max = prices.SelectMany(s => s.Values).Max();
      double maxVolume = volume == null ? 0 : volume.Values.Max();
      Func<double, float> y = v => (float)(priceHeight * (max - v) / Math.Max(max - min, 1e-9)) + 5;
      for (int i = 0; i < count; i++)
      {
        float x = step * (i + 0.5f);
        if (maxVolume > 0)
        {
          float height = (float)(ClientSize.Height * 0.25 * volume.Values[i] / maxVolume);
          e.Graphics.FillRectangle(Brushes.SteelBlue, x - step / 3, ClientSize.Height - height, step * 2 / 3, height);
        }
        if (prices.Count == 4)
        {
          float open = y(prices[0].Values[i]), close = y(prices[3].Values[i]);
          Brush candle = close <= open ? Brushes.Green : Brushes.Red;
          e.Graphics.DrawLine(Pens.Black, x, y(prices[1].Values[i]), x, y(prices[2].Values[i]));
          e.Graphics.FillRectangle(candle, x - step / 3, Math.Min(open, close), step * 2 / 3, Math.Max(Math.Abs(open - close), 1));
        }
        else if (i > 0)
          foreach (ChartSeries line in prices)
            e.Graphics.DrawLine(Pens.Blue, x - step, y(line.Values[i - 1]), x, y(line.Values[i]));
      }
    }
  }
}

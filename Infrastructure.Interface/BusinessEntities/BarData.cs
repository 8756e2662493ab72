/*
 * Holds one bar's date, open, high, low and close prices and volume, which the chart view reads by
 * field name.
 */
using System;

namespace HomeTrading.Infrastructure.Interface.BusinessEntities
{
  /// <summary>
  /// One bar of price history.
  /// </summary>
  public class BarData
  {
    public DateTime Date { get; set; }
    public double OpenPrice { get; set; }
    public double HighPrice { get; set; }
    public double LowPrice { get; set; }
    public double ClosePrice { get; set; }
    public double Volume { get; set; }
  }
}

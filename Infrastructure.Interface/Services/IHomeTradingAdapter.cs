using System;
using System.Data;

namespace HomeTrading.Infrastructure.Interface.Services
{
  /// <summary>
  /// Access to the trading service's named queries.
  /// </summary>
  public interface IHomeTradingAdapter
  {
    /// <summary>
    /// The symbol's price history rows.
    /// </summary>
    DataSet GetHistoryCandleData(string symbol);

    /// <summary>
    /// Runs the named query; the callback receives the client proxy as AsyncState and ends the
    /// call with it.
    /// </summary>
    void GetNewsInfoAsync(string culture, string procName, string[] paramNames, string[] paramValues,
      AsyncCallback asyncCallback);
  }
}

/*
 * Serves quote data by forwarding to the IHomeTradingAdapter given at construction. One overload
 * returns historical candle data as a DataSet. The other starts an asynchronous request and
 * reports through the caller's callback.
 */
using HomeTrading.Infrastructure.Interface.Services;
using System;
using System.Data;
using System.Globalization;

namespace HomeTrading.TechnicalAnalysis.Services
{
  public class ProviderDataServices : IProviderDataServices
  {
    #region Constructor

    public ProviderDataServices(IHomeTradingAdapter homeTradingAdapter)
    {
      HomeTradingAdapter = homeTradingAdapter;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Access to the data layer
    /// </summary>
    protected IHomeTradingAdapter HomeTradingAdapter { get; set; }

    #endregion

    #region Methods

    public DataSet GetQuotes(string symbol)
    {
      return HomeTradingAdapter.GetHistoryCandleData(symbol);
    }

    public void GetQuotes(string symbol, AsyncCallback asyncCallback)
    {
      // Sends the GET_CANDLESTICK_INFO request with the single name/value pair @symbol and the
      // symbol. Results come back through asyncCallback, not as a return value.
      HomeTradingAdapter.GetNewsInfoAsync(CultureInfo.InvariantCulture.ToString(),
        "GET_CANDLESTICK_INFO",
        new[] { "@symbol" },
        new[] { symbol },
        asyncCallback);
    }
    #endregion
  }
}

/*
 * Turns adapter calls into calls on the service client. History is fetched synchronously with the
 * GET_CANDLESTICK_INFO query and its @symbol parameter, and the returned DataSet XML is read back
 * into a DataSet.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using HomeTrading.Infrastructure.Interface.Services;

namespace HomeTrading.Infrastructure.Library.Services
{
  /// <summary>
  /// IHomeTradingAdapter over the trading service's client.
  /// </summary>
  public class HomeTradingAdapter : IHomeTradingAdapter
  {
    private readonly HomeTradingServiceClient _client;

    public HomeTradingAdapter(HomeTradingServiceClient client)
    {
      _client = client;
    }

    public DataSet GetHistoryCandleData(string symbol)
    {
      DataSet quotes = new DataSet();
      quotes.ReadXml(new StringReader(_client.GetNewsInfo(CultureInfo.InvariantCulture.ToString(),
        "GET_CANDLESTICK_INFO", new[] { "@symbol" }, new[] { symbol })));
      return quotes;
    }

    public void GetNewsInfoAsync(string culture, string procName, string[] paramNames, string[] paramValues,
      AsyncCallback asyncCallback)
    {
      // The client is passed as the async state, so the callback can call EndGetNewsInfo on it.
      _client.BeginGetNewsInfo(culture, procName, paramNames, paramValues, asyncCallback, _client);
    }
  }
}

// Stand-in for the trading service, which can't be had here: a WCF service on 127.0.0.1 (address
// in App.config) whose one named query, GET_CANDLESTICK_INFO, reads a symbol's rows from
// quotes.csv beside it.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;

namespace HomeTradingService
{
  [ServiceContract]
  public interface IHomeTradingService
  {
    [OperationContract]
    string GetNewsInfo(string culture, string procName, string[] paramNames, string[] paramValues);
  }

  public class HomeTradingService : IHomeTradingService
  {
    /// <summary>
    /// Parameter names and values are paired by position; the answer is the DataSet's XML.
    /// </summary>
    public string GetNewsInfo(string culture, string procName, string[] paramNames, string[] paramValues)
    {
      if (procName != "GET_CANDLESTICK_INFO")
        throw new FaultException("Unknown query: " + procName);
      string symbol = paramValues[Array.IndexOf(paramNames, "@symbol")];
      DataSet quotes = new DataSet("NewDataSet");
      DataTable table = quotes.Tables.Add("Table");
      string[] lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "quotes.csv"));
      foreach (string column in lines[0].Split(',').Skip(1))
        table.Columns.Add(column);
      foreach (string[] fields in lines.Skip(1).Select(l => l.Split(',')).Where(f => f[0] == symbol))
        table.Rows.Add(fields.Skip(1).ToArray<object>());
      return quotes.GetXml();
    }

    public static void Main()
    {
      ServiceHost host = new ServiceHost(typeof(HomeTradingService));
      host.Open();
      Console.WriteLine("Trading service stand-in at " + host.Description.Endpoints[0].Address);
      Thread.Sleep(Timeout.Infinite);
    }
  }
}

using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace HomeTrading.Infrastructure.Library.Services
{
  /// <summary>
  /// The trading service's contract: named queries whose parameter names and values are paired
  /// by position; the answer is DataSet XML.
  /// </summary>
  [ServiceContract]
  public interface IHomeTradingService
  {
    [OperationContract]
    string GetNewsInfo(string culture, string procName, string[] paramNames, string[] paramValues);

    [OperationContract(AsyncPattern = true)]
    IAsyncResult BeginGetNewsInfo(string culture, string procName, string[] paramNames, string[] paramValues,
      AsyncCallback callback, object asyncState);

    string EndGetNewsInfo(IAsyncResult result);
  }

  /// <summary>
  /// Client of the trading service; its endpoint comes from the configuration file unless one is
  /// given.
  /// </summary>
  public class HomeTradingServiceClient : ClientBase<IHomeTradingService>
  {
    public HomeTradingServiceClient()
    {
    }

    public HomeTradingServiceClient(Binding binding, EndpointAddress remoteAddress)
      : base(binding, remoteAddress)
    {
    }

    public string GetNewsInfo(string culture, string procName, string[] paramNames, string[] paramValues)
    {
      return Channel.GetNewsInfo(culture, procName, paramNames, paramValues);
    }

    public IAsyncResult BeginGetNewsInfo(string culture, string procName, string[] paramNames, string[] paramValues,
      AsyncCallback callback, object asyncState)
    {
      return Channel.BeginGetNewsInfo(culture, procName, paramNames, paramValues, callback, asyncState);
    }

    public string EndGetNewsInfo(IAsyncResult result)
    {
      return Channel.EndGetNewsInfo(result);
    }
  }
}

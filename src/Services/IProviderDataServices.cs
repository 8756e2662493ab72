/*
 * Fetches quotes for a symbol, either synchronously as a DataSet or asynchronously through a
 * callback.
 */
using System;
using HomeTrading.Infrastructure.Interface.BusinessEntities;
using System.Data;

namespace HomeTrading.TechnicalAnalysis.Services
{
	public interface IProviderDataServices
	{
		DataSet GetQuotes(string symbol);
        void GetQuotes(string symbol, AsyncCallback asyncCallback);
	}
}

/*
 * Fetches quotes for the current symbol and shows them as an end-of-day or intraday chart. When
 * the view is ready, the presenter reads the last symbol from WorkItem state and starts an
 * asynchronous request through IProviderDataServices. The callback ends the call on the proxy
 * carried in AsyncState and drops replies for a symbol that is no longer current. It then turns
 * the XML into date-sorted bars and passes them to the view. The shared fields _symbol and
 * _chartType are read when the reply arrives, not when the request is made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.CompositeUI.SmartParts;
using HomeTrading.TechnicalAnalysis.Properties;
using Microsoft.Practices.CompositeUI;
using System.Globalization;
using HomeTrading.TechnicalAnalysis.Services;
using HomeTrading.Infrastructure.Interface;
using HomeTrading.Infrastructure.Interface.BusinessEntities;
using HomeTrading.Infrastructure.Library.Services;
using System.Xml;
using HomeTrading.Infrastructure.Library.Helpers;

namespace HomeTrading.TechnicalAnalysis
{
    public class TechnicalAnalysisPresenter : Presenter<ITechnicalAnalysis>
    {
        string _symbol;
        enum ChartType { EOD, Intraday };
        ChartType _chartType;
        public override void OnViewReady()
        {
            base.OnViewReady();
            View.FillAutoComplete();
            // The state entry must be a string or null, or the cast throws InvalidCastException.
            _symbol = (string)WorkItem.State["LastSymbol"];
            GetQuotes(_symbol);
        }

        public override void OnCloseView()
        {
            base.CloseView();
        }

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            // smartPartInfoType needs a public parameterless constructor and must implement
            // ISmartPartInfo, or this throws.
            ISmartPartInfo info = (ISmartPartInfo)Activator.CreateInstance(smartPartInfoType);
            info.Title = Resources.TechnicalAnalysis;
            return info;
        }

        protected IProviderDataServices Services
        {
            get
            {
                // Looked up on every access, not cached.
                return WorkItem.Services.Get<IProviderDataServices>();
            }
        }

        public void ChangeSymbol(string symbol)
        {
            GetQuotes(symbol);
        }

        public void ShowIntradayChart()
        {
            // Set before the fetch, because the callback picks the chart from _chartType at reply
            // time.
            _chartType = ChartType.Intraday;
            GetQuotes(_symbol);
        }

        public void ShowEODChart()
        {
            _chartType = ChartType.EOD;
            GetQuotes(_symbol);
        }

        public void GetQuotes(string symbol)
        {
            // Recording the symbol before the request marks any earlier request still in flight as
            // stale.
            _symbol = symbol;
            // Returns at once; the reply arrives in GetQuotesCallback with the symbol it was asked for.
            Services.GetQuotes(symbol, asyncResult => GetQuotesCallback(asyncResult, symbol));
        }

        private void GetQuotesCallback(IAsyncResult asyncResult, string symbol)
        {
            try
            {
                // The service must pass its HomeTradingServiceClient as the async state; any other
                // object makes this cast throw, which is logged below.
                HomeTradingServiceClient proxy = (HomeTradingServiceClient)asyncResult.AsyncState;
                // The call is ended before the staleness check, so even a discarded reply is
                // ended.
                string quotes = proxy.EndGetNewsInfo(asyncResult);
                // A reply for a symbol that has since been changed is dropped.
                if (symbol != _symbol)
                    return;
                if (_chartType == ChartType.Intraday)
                    View.ShowIntradayChart(symbol, ConvertToBarData(quotes, symbol));
                else
                    View.ShowEODChart(symbol, ConvertToBarData(quotes, symbol));
            }
            catch (Exception ex)
            {
                // Failures are only logged; the view is not told and keeps its previous chart.
                EntLibHelper.Error(ex);
            }
        }

        private List<BarData> ConvertToBarData(string quotes, string symbol)
        {
            // Null or empty input yields null, which the view receives as its bar list.
            if (String.IsNullOrEmpty(quotes))
                return null;
            try
            {
                // Prices are divided by 1000 except for the three index symbols. For example,
                // p_close "25,500" becomes 25.5 for a stock but stays 25500 for VNINDEX. The match
                // is exact and case-sensitive.
                double unit = 1000;
                if ((new string[] { "VNINDEX", "HNXINDEX", "UPCOMINDEX" }).Contains(symbol))
                    unit = 1;
                List<BarData> barDatas = new List<BarData>();
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, external DTDs or entities are not fetched while loading.
                xmlDocument.XmlResolver = null;
                xmlDocument.LoadXml(quotes);
                // Expects the NewDataSet/Table shape that DataSet.WriteXml produces by default,
                // with one Table element per bar.
                XmlNodeList tableNodes = xmlDocument.SelectNodes("NewDataSet/Table");
                if (tableNodes != null)
                    foreach (XmlNode rowNode in tableNodes)
                    {
                        var bar = new BarData();
                        XmlElement tranDate = rowNode["tran_date"];
                        if (tranDate != null)
                            bar.Date = DateTime.ParseExact(tranDate.InnerText, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        XmlElement open = rowNode["p_open"];
                        if (open != null && tranDate != null)
                        {
                            double o;
                            // Invariant culture with thousands allowed reads "1,234.5" as 1234.5;
                            // text that cannot be parsed leaves the field at its default.
                            if (double.TryParse(open.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out o))
                                bar.OpenPrice = o / unit;
                        }
                        XmlElement high = rowNode["p_high"];
                        if (high != null && tranDate != null)
                        {
                            double h;
                            if (double.TryParse(high.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out h))
                                bar.HighPrice = h / unit;
                        }
                        XmlElement low = rowNode["p_low"];
                        if (low != null && tranDate != null)
                        {
                            double l;
                            if (double.TryParse(low.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out l))
                                bar.LowPrice = l / unit;
                        }
                        XmlElement close = rowNode["p_close"];
                        if (close != null && tranDate != null)
                        {
                            double c;
                            if (double.TryParse(close.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out c))
                                bar.ClosePrice = c / unit;
                        }
                        XmlElement volume = rowNode["Volume"];
                        if (volume != null && tranDate != null)
                        {
                            double v;
                            // Volume is not scaled by unit.
                            if (double.TryParse(volume.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out v))
                                bar.Volume = v;
                        }
                        barDatas.Add(bar);
                    }
                // Sorts by date, oldest first; List.Sort is unstable, so rows with the same date
                // may change order.
                barDatas.Sort((x, y) => DateTime.Compare(x.Date, y.Date));
                return barDatas;
            }
            catch (Exception ex)
            {
                EntLibHelper.Error(ex);
            }
            // Reached only after an exception.
            return null;
        }
    }
}

/*
 * Defines the view the technical analysis presenter drives: it shows errors, fills symbol
 * autocompletion, draws end-of-day or intraday bar charts, and updates or appends bars.
 */
using System.Collections.Generic;
using HomeTrading.Infrastructure.Interface;
using HomeTrading.Infrastructure.Interface.BusinessEntities;

namespace HomeTrading.TechnicalAnalysis
{
    public interface ITechnicalAnalysis
    {
        void ShowError(string err, string title);
        void FillAutoComplete();
        void ShowEODChart(string symbol, List<BarData> bars);
        void ShowIntradayChart(string symbol, List<BarData> bars);
        void UpdateLastEOD(BarData bar);
        void AppendIntradayData(List<BarData> bars);
    }
}

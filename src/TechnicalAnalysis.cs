/*
 * Shows a symbol's price bars in a chart and passes the user's input to its presenter. The
 * presenter comes in through the injected Presenter property, which links it back to this view,
 * and OnLoad tells it the view is ready. The presenter rebuilds the series with ShowEODChart or
 * ShowIntradayChart and extends them with UpdateLastEOD or AppendIntradayData. Each of these runs
 * through OnViewThread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using HomeTrading.Infrastructure.Interface.BusinessEntities;
using HomeTrading.TechnicalAnalysis.Properties;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using STOCKCHARTXLib;

namespace HomeTrading.TechnicalAnalysis
{
  /// <summary>
  /// Stock chart view: a symbol box with daily, intraday and close buttons over the chart. Calls
  /// from other threads are carried out on the view's own.
  /// </summary>
  public partial class TechnicalAnalysis : UserControl, ITechnicalAnalysis, ISmartPartInfoProvider
  {
    /// <summary>
    /// Each chart series is named symbol.field and holds that field of every bar.
    /// </summary>
    private static readonly Dictionary<string, Func<BarData, double>> BarFields = new Dictionary<string, Func<BarData, double>>
    {
      { "open", bar => bar.OpenPrice },
      { "high", bar => bar.HighPrice },
      { "low", bar => bar.LowPrice },
      { "close", bar => bar.ClosePrice },
      { "volume", bar => bar.Volume }
    };

    /// <summary>
    /// Set through Presenter while the view is built, before it is loaded or shown; the handlers
    /// and GetSmartPartInfo below dereference it.
    /// </summary>
    private TechnicalAnalysisPresenter _presenter;

    public TechnicalAnalysis()
    {
      InitializeComponent();
      // Under Mono an empty box would be laid out with no width.
      symbolTextBox.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
    }

    [CreateNew]
    public TechnicalAnalysisPresenter Presenter
    {
      set
      {
        _presenter = value;
        // Linking View here lets the presenter call back into this view as soon as it is built.
        _presenter.View = this;
      }
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      _presenter.OnViewReady();
    }

    public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
    {
      return _presenter.GetSmartPartInfo(smartPartInfoType);
    }

    public void ShowError(string err, string title)
    {
      OnViewThread(() => MessageBox.Show(this, err, title, MessageBoxButtons.OK, MessageBoxIcon.Error));
    }

    public void FillAutoComplete()
    {
      OnViewThread(() => symbolTextBox.AutoCompleteCustomSource.AddRange(new[] { "VNINDEX", "HNXINDEX", "UPCOMINDEX" }));
    }

    public void ShowEODChart(string symbol, List<BarData> bars)
    {
      ShowChart(symbol, bars, SeriesType.stCandleChart, "open", "high", "low", "close", "volume");
    }

    public void ShowIntradayChart(string symbol, List<BarData> bars)
    {
      ShowChart(symbol, bars, SeriesType.stLineChart, "close", "volume");
    }

    /// <summary>
    /// Edits the last bar when it has the bar's date, else appends the bar.
    /// </summary>
    public void UpdateLastEOD(BarData bar)
    {
      OnViewThread(() =>
      {
        ChartSeries first = chart.Series.Values.FirstOrDefault();
        // Only the first series' last date decides. If it equals the bar's date, the last value of
        // every series is overwritten; otherwise the bar is appended to all of them. With no
        // series yet, AppendBars has nothing to add to.
        if (first == null || first.Dates.LastOrDefault() != bar.Date)
          AppendBars(new[] { bar });
        else
        {
          foreach (KeyValuePair<string, ChartSeries> series in chart.Series)
            series.Value.Values[series.Value.Values.Count - 1] = FieldOf(series.Key)(bar);
          chart.Invalidate();
        }
      });
    }

    public void AppendIntradayData(List<BarData> bars)
    {
      OnViewThread(() => AppendBars(bars));
    }

    private void ShowChart(string symbol, List<BarData> bars, SeriesType priceType, params string[] fields)
    {
      OnViewThread(() =>
      {
        if (bars == null)
        {
          // A null list means loading failed, so the error is shown and the current series are
          // left as they were.
          ShowError(Resources.LoadChartError, Resources.TechnicalAnalysis);
          return;
        }
        chart.Series.Clear();
        // For symbol VNINDEX and the daily fields this makes VNINDEX.open through VNINDEX.volume.
        // The volume series gets the volume type and the others get priceType.
        foreach (string field in fields)
          chart.Series.Add(symbol + "." + field,
            new ChartSeries { Type = field == "volume" ? SeriesType.stVolumeChart : priceType });
        AppendBars(bars);
        symbolTextBox.Text = symbol;
      });
    }

    private void AppendBars(IEnumerable<BarData> bars)
    {
      // Every bar goes into every series, so all series keep the same count and index i is the
      // same bar in each.
      foreach (BarData bar in bars)
        foreach (KeyValuePair<string, ChartSeries> series in chart.Series)
        {
          series.Value.Dates.Add(bar.Date);
          series.Value.Values.Add(FieldOf(series.Key)(bar));
        }
      chart.Invalidate();
    }

    private static Func<BarData, double> FieldOf(string seriesName)
    {
      // The text after the last dot is the field, so a symbol that contains dots still maps. A
      // suffix not in BarFields throws KeyNotFoundException.
      return BarFields[seriesName.Substring(seriesName.LastIndexOf('.') + 1)];
    }

    private void OnViewThread(Action action)
    {
      // BeginInvoke only queues the action and returns. InvokeRequired is false before the handle
      // exists, so calls made then run on the caller's thread.
      if (InvokeRequired)
        BeginInvoke(action);
      else
        action();
    }

    private void symbolTextBox_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode != Keys.Enter)
        return;
      // For example, " vnindex " becomes VNINDEX; a blank entry shows an error instead of reaching
      // the presenter.
      string symbol = symbolTextBox.Text.Trim().ToUpper();
      if (symbol.Length == 0)
        ShowError(Resources.InputValueInvalid, Resources.TechnicalAnalysis);
      else
        _presenter.ChangeSymbol(symbol);
    }

    private void dailyButton_Click(object sender, EventArgs e)
    {
      _presenter.ShowEODChart();
    }

    private void intradayButton_Click(object sender, EventArgs e)
    {
      _presenter.ShowIntradayChart();
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
      _presenter.OnCloseView();
    }
  }
}

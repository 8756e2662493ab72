/*
 * Hosts the trading service over HTTP on a free loopback port, once per test class, and checks the
 * technical analysis module end to end through a shown shell form, the adapter and the client.
 * Each test gets a fresh shell, opens the chart from the ribbon button and waits for the chart to
 * fill. Chart loads finish while the UI thread is pumped, so the tests poll with WaitFor instead
 * of sleeping a fixed time. Button clicks and the Enter key are driven directly on the toolbar
 * items, and series types are read by reflection.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using HomeTrading.Infrastructure.Library.Services;
using HomeTrading.Shell;
using HomeTrading.TechnicalAnalysis.Services;
using Microsoft.Practices.CompositeUI;
using Xunit;

namespace HomeTrading.TechnicalAnalysis.Tests
{
  /// <summary>
  /// The trading service stand-in, hosted on a free 127.0.0.1 port.
  /// </summary>
  public class ServiceFixture : IDisposable
  {
    public readonly string Address;
    private readonly ServiceHost _host = new ServiceHost(typeof(HomeTradingService.HomeTradingService));

    public ServiceFixture()
    {
      // Binding to port 0 makes the OS pick an unused port. The listener is stopped straight after
      // so the service host can bind that same port.
      TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/HomeTradingService";
      listener.Stop();
      _host.AddServiceEndpoint(typeof(HomeTradingService.IHomeTradingService), new BasicHttpBinding(), Address);
      _host.Open();
    }

    public void Dispose()
    {
      _host.Close();
    }
  }

  /// <summary>
  /// The module loaded by the example shell, over the real adapter and client.
  /// </summary>
  public class TechnicalAnalysisTests : IClassFixture<ServiceFixture>, IDisposable
  {
    private readonly HomeTradingServiceClient _client;
    private readonly ShellForm _shell;

    public TechnicalAnalysisTests(ServiceFixture service)
    {
      // The client is kept as a field so tests can also call the service directly, past the
      // adapter.
      _client = new HomeTradingServiceClient(new BasicHttpBinding(), new EndpointAddress(service.Address));
      _shell = new ShellForm(new HomeTradingAdapter(_client));
      _shell.Show();
    }

    public void Dispose()
    {
      // xUnit builds a new instance per test, so each test owns its shell while the service
      // fixture is shared across the class.
      _shell.Dispose();
    }

    private WorkItem ModuleWorkItem
    {
      // Single throws unless the module added exactly one child work item to the root.
      get { return _shell.RootWorkItem.WorkItems.Single(); }
    }

    [Fact]
    public void LoadRegistersProviderDataServicesAndAddsRibbonButtonAndMenuItem()
    {
      Assert.IsType<ProviderDataServices>(ModuleWorkItem.Services.Get<IProviderDataServices>());
      TabPage page = Assert.IsType<RibbonPage>(Assert.Single(_shell.Ribbon.TabPages.Cast<TabPage>()));
      Assert.Equal("Phân tích kỹ thuật", page.Text);
      // The ribbon page's only child control must hold exactly one button. OpenChart relies on
      // this same layout.
      Assert.IsType<BarButtonItem>(Assert.Single(Assert.Single(page.Controls.Cast<Control>()).Controls.Cast<Control>()));
      ToolStripMenuItem menu = Assert.IsType<ToolStripMenuItem>(Assert.Single(_shell.MainMenu.Items.Cast<ToolStripItem>()));
      Assert.Equal("Biểu đồ phân tích kỹ thuật", menu.DropDownItems[0].Text);
    }

    [Fact]
    public void RibbonButtonOpensVnindexChartSortedByDateAndNotScaled()
    {
      // The reply is read the same under a locale with other date and decimal separators.
      CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
      AxStockChartX chart;
      try
      {
        chart = Chart(OpenChart());
      }
      finally
      {
        // Setting it to null restores the default culture for new threads.
        CultureInfo.DefaultThreadCurrentCulture = null;
      }
      Assert.Equal("Phân tích kỹ thuật", Assert.Single(_shell.TabWorkspace.TabPages.Cast<TabPage>()).Text);
      Assert.Equal("stCandleChart", TypeOf(chart.Series["VNINDEX.close"]));
      Assert.Equal(new[] { 1279.9, 1290.5, 1298.2, 1284.3 }, chart.Series["VNINDEX.close"].Values);
      Assert.Equal(new DateTime(2026, 3, 2), chart.Series["VNINDEX.open"].Dates[0]);
      Assert.Equal("stVolumeChart", TypeOf(chart.Series["VNINDEX.volume"]));
      Assert.Equal(498000000, chart.Series["VNINDEX.volume"].Values[0]);
    }

    [Fact]
    public void SymbolBoxChartsStockInThousandsAndSymbolWithoutRowsEmpty()
    {
      TechnicalAnalysis view = OpenChart();
      // Spaces and case are normalised: " fpt " is charted as the "FPT.close" series.
      EnterSymbol(view, " fpt ");
      WaitFor(() => Chart(view).Series.ContainsKey("FPT.close"));
      Assert.Equal(new[] { 118.5, 120.5, 121.5 }, Chart(view).Series["FPT.close"].Values);
      Assert.Equal(new[] { 1980000.0, 2150000, 2310000 }, Chart(view).Series["FPT.volume"].Values);
      EnterSymbol(view, "AAA");
      WaitFor(() => Chart(view).Series.ContainsKey("AAA.close"));
      // A symbol with no rows still creates its series, but with no values.
      Assert.Empty(Chart(view).Series["AAA.close"].Values);
    }

    [Fact]
    public void IntradayButtonDrawsCloseAsLineAndDailyButtonCandlesAgain()
    {
      TechnicalAnalysis view = OpenChart();
      Click(view, "intradayButton");
      // Polling on the series count lets the intraday reload finish. It then shows two series, and
      // daily shows five again.
      WaitFor(() => Chart(view).Series.Count == 2);
      Assert.Equal("stLineChart", TypeOf(Chart(view).Series["VNINDEX.close"]));
      Assert.Equal(4, Chart(view).Series["VNINDEX.close"].Values.Count);
      Click(view, "dailyButton");
      WaitFor(() => Chart(view).Series.Count == 5);
      Assert.Equal("stCandleChart", TypeOf(Chart(view).Series["VNINDEX.close"]));
    }

    [Fact]
    public void CloseButtonRemovesTheTab()
    {
      TechnicalAnalysis view = OpenChart();
      Click(view, "closeButton");
      Assert.Empty(_shell.TabWorkspace.TabPages);
    }

    [Fact]
    public void GetQuotesReturnsSymbolRowsAndUnknownQueryIsAnError()
    {
      DataSet quotes = ModuleWorkItem.Services.Get<IProviderDataServices>().GetQuotes("HNXINDEX");
      Assert.Equal(new object[] { "03/03/2026", "02/03/2026", "04/03/2026" },
        quotes.Tables["Table"].Rows.Cast<DataRow>().Select(row => row["tran_date"]));
      // An unknown query name called with empty arguments comes back as a SOAP fault.
      Assert.Throws<FaultException>(() => _client.GetNewsInfo("", "GET_NEWS", new string[0], new string[0]));
    }

    private TechnicalAnalysis OpenChart()
    {
      ((BarButtonItem)_shell.Ribbon.TabPages[0].Controls[0].Controls[0]).PerformClick();
      // Assert.Single fails if the click opened more than one view or none.
      TechnicalAnalysis view = (TechnicalAnalysis)Assert.Single(_shell.TabWorkspace.SmartParts);
      // Any series means the first load has reached the chart.
      WaitFor(() => Chart(view).Series.Count > 0);
      return view;
    }

    private static AxStockChartX Chart(TechnicalAnalysis view)
    {
      return view.Controls.OfType<AxStockChartX>().Single();
    }

    /// <summary>
    /// The series type is an embedded interop type, which this assembly can't name.
    /// </summary>
    private static string TypeOf(ChartSeries series)
    {
      // ToString gives the enum member's name, such as "stCandleChart".
      return typeof(ChartSeries).GetProperty("Type").GetValue(series, null).ToString();
    }

    private static ToolStripItem Item(TechnicalAnalysis view, string name)
    {
      return view.Controls.OfType<ToolStrip>().Single().Items[name];
    }

    private static void Click(TechnicalAnalysis view, string buttonName)
    {
      ((ToolStripButton)Item(view, buttonName)).PerformClick();
    }

    private static void EnterSymbol(TechnicalAnalysis view, string symbol)
    {
      TextBox box = ((ToolStripTextBox)Item(view, "symbolTextBox")).TextBox;
      box.Text = symbol;
      // OnKeyDown is protected, so reflection raises Enter directly. Setting Text alone does not
      // start a load.
      typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
        .Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
    }

    private static void WaitFor(Func<bool> condition)
    {
      Stopwatch watch = Stopwatch.StartNew();
      // The condition is checked before each wait, so one already true returns at once.
      while (!condition())
      {
        // This fails the test with "timed out" once 10 seconds have passed.
        Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "timed out");
        // DoEvents pumps queued window messages so callbacks that fill the chart can run on this
        // thread.
        Application.DoEvents();
        Thread.Sleep(10);
      }
    }
  }
}

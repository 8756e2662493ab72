using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using HomeTrading.Infrastructure.Interface.Services;
using HomeTrading.Infrastructure.Library.Services;
using HomeTrading.TechnicalAnalysis;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;

namespace HomeTrading.Shell
{
  /// <summary>
  /// Example host: the ribbon, the main menu and the tab workspace as the root WorkItem's sites,
  /// the trading adapter as its service, and the technical analysis module loaded into it.
  /// </summary>
  public class ShellForm : Form
  {
    public readonly WorkItem RootWorkItem = new WorkItem();
    public readonly RibbonControl Ribbon = new RibbonControl { Dock = DockStyle.Top, Height = 90 };
    public readonly MenuStrip MainMenu = new MenuStrip();
    public readonly TabWorkspace TabWorkspace = new TabWorkspace { Dock = DockStyle.Fill };

    public ShellForm(IHomeTradingAdapter homeTradingAdapter)
    {
      Text = "HomeTrading";
      Size = new System.Drawing.Size(1000, 700);
      Controls.Add(TabWorkspace);
      Controls.Add(Ribbon);
      Controls.Add(MainMenu);
      MainMenuStrip = MainMenu;
      RootWorkItem.UIExtensionSites.RegisterSite("RibbonBar", Ribbon);
      RootWorkItem.UIExtensionSites.RegisterSite("MainMenu", MainMenu);
      RootWorkItem.Workspaces.Add(TabWorkspace, "TabWorkspace");
      RootWorkItem.Services.Add(homeTradingAdapter);
      RootWorkItem.Items.AddNew<Module>().Load();
    }

    [STAThread]
    public static void Main()
    {
      Application.EnableVisualStyles();
      Application.Run(new ShellForm(new HomeTradingAdapter(new HomeTradingServiceClient())));
    }
  }
}

/*
 * Loads the technical analysis module into the shell: Load creates a child WorkItem driven by
 * ModuleController and calls its Run. Run replaces the IProviderDataServices service with one
 * built on the shell's IHomeTradingAdapter, then adds a ribbon page, group and button, and a menu
 * item. The button and the menu item both invoke the "Technical" command. Its handler stores
 * VNINDEX as LastSymbol in the WorkItem state and shows the TechnicalAnalysis view in the tab
 * workspace.
 */
using HomeTrading.Infrastructure.Interface;
using HomeTrading.TechnicalAnalysis.Services;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using HomeTrading.Infrastructure.Interface.Services;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.ObjectBuilder;
using System;
using System.Windows.Forms;

namespace HomeTrading.TechnicalAnalysis
{
  /// <summary>
  /// Module TechnicalAnalysis
  /// </summary>
  public class Module : ModuleInit
  {
    /// <summary>
    /// Root WorkItem passed in from the Shell
    /// </summary>
    private readonly WorkItem _rootWorkItem;

    /// <summary>
    /// Constructor injected with Root WorkItem
    /// </summary>
    [InjectionConstructor]
    public Module([ServiceDependency] WorkItem rootWorkItem)
    {
      // Kept so Load can create the module's child WorkItem under the root.
      _rootWorkItem = rootWorkItem;
    }

    /// <summary>
    /// Called when module is loaded
    /// </summary>
    public override void Load()
    {
      //We let our parent do what he should
      base.Load();

      // We create a new WorkItem controlled by ModuleController
      ControlledWorkItem<ModuleController> controlledWorkItem = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();

      // and we run the process
      controlledWorkItem.Controller.Run();
    }
  }

  /// <summary>
  /// Runs inside the child WorkItem created by Module.Load, so its services, sites and commands are
  /// looked up through that WorkItem.
  /// </summary>
  public class ModuleController : WorkItemController
  {
    public override void Run()
    {
      // Services first, then the ribbon button and menu item that raise "Technical".
      AddServices();
      ExtendRibbonControl();
      ExtendMenu();
    }

    private void ExtendRibbonControl()
    {
      //Ribbon page
      RibbonPage technicalRibbonPage = new RibbonPage("Phân tích kỹ thuật");

      // Relies on a site named RibbonBar being registered already, since the page is added through
      // it.
      WorkItem.UIExtensionSites["RibbonBar"].Add(technicalRibbonPage);
      // Registering the page as a site lets the group below be added by name; this must happen
      // before that lookup.
      WorkItem.UIExtensionSites.RegisterSite("RibbonTechnicalPage", technicalRibbonPage);

      //Ribbon page group
      RibbonPageGroup technicalRibbonPageGroup = new RibbonPageGroup("Phân tích kỹ thuật");

      WorkItem.UIExtensionSites["RibbonTechnicalPage"].Add(technicalRibbonPageGroup);
      // Registered so the button can be added to this group by site name.
      WorkItem.UIExtensionSites.RegisterSite("RibbonTechnicalGroup", technicalRibbonPageGroup);

      //BarButtonItem
      BarButtonItem technicalBarButtonItem = new BarButtonItem
      {
        RibbonStyle = RibbonItemStyles.Large,
        ImageIndex = 2,
        LargeImageIndex = 2,
        Caption = "Phân tích kỹ thuật"
      };

      // Clicking the button raises the Technical command, which runs OnShowTechnicalAnalysis.
      WorkItem.Commands["Technical"].AddInvoker(technicalBarButtonItem, "ItemClick");
      
      WorkItem.UIExtensionSites["RibbonTechnicalGroup"].Add(technicalBarButtonItem);
    }

    /// <summary>
    /// The adapter is read first because the new service is built on it.
    /// </summary>
    private void AddServices()
    {
      IHomeTradingAdapter homeTradingAdapter = WorkItem.Services.Get<IHomeTradingAdapter>();

      // Removing first lets this module's instance take the place of any IProviderDataServices
      // already registered.
      WorkItem.Services.Remove<IProviderDataServices>();
      WorkItem.Services.Add<IProviderDataServices>(new ProviderDataServices(homeTradingAdapter));
    }

    private void AddViews()
    {
    }

    private void ExtendMenu()
    {
      // Root menu entry; its text comes from the module's resources.
      ToolStripMenuItem technicalAnalysisMenuItem = new ToolStripMenuItem
      {
        TextImageRelation = TextImageRelation.ImageBeforeText,
        DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
        ImageScaling = ToolStripItemImageScaling.None,
        Text = Properties.Resources.RootMenu
      };

      ToolStripMenuItem chartTechnicalMenuItem = new ToolStripMenuItem
      {
        TextImageRelation = TextImageRelation.ImageBeforeText,
        DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
        ImageScaling = ToolStripItemImageScaling.None,
        Text = "Biểu đồ phân tích kỹ thuật"
      };
      // The Click event raises the same Technical command as the ribbon button.
      WorkItem.Commands["Technical"].AddInvoker(chartTechnicalMenuItem, "Click");

      technicalAnalysisMenuItem.DropDownItems.Add(chartTechnicalMenuItem);

      technicalAnalysisMenuItem.DropDownItems.Add(new ToolStripSeparator());

      // Hands the root item, with its child and separator, to RegisterMenuItem.
      RegisterMenuItem(technicalAnalysisMenuItem);
    }

    /// <summary>
    /// Reached from both the ribbon button and the menu item.
    /// </summary>
    [CommandHandler("Technical")]
    public void OnShowTechnicalAnalysis(object sender, EventArgs e)
    {
      // Written on every invocation, so each opening starts from VNINDEX, whatever symbol was
      // stored before.
      WorkItem.State["LastSymbol"] = "VNINDEX";
      // Shows a TechnicalAnalysis view under the name TechnicalChart in the workspace named
      // TabWorkspace.
      ShowViewInWorkspace<TechnicalAnalysis>("TechnicalChart", "TabWorkspace");
    }
  }
}

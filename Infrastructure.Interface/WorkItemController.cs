using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;

namespace HomeTrading.Infrastructure.Interface
{
  /// <summary>
  /// Runs a module's work inside the WorkItem it is built by.
  /// </summary>
  public abstract class WorkItemController
  {
    [ServiceDependency]
    public WorkItem WorkItem { get; set; }

    public virtual void Run()
    {
    }

    /// <summary>
    /// Shows the view kept under viewId, built and added first if there is none yet.
    /// </summary>
    protected void ShowViewInWorkspace<TView>(string viewId, string workspaceName)
    {
      TView view = WorkItem.SmartParts.Get<TView>(viewId);
      if (view == null)
        view = WorkItem.SmartParts.AddNew<TView>(viewId);
      WorkItem.Workspaces[workspaceName].Show(view);
    }

    protected void RegisterMenuItem(ToolStripMenuItem menuItem)
    {
      WorkItem.UIExtensionSites["MainMenu"].Add(menuItem);
    }
  }
}

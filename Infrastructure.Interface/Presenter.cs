using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace HomeTrading.Infrastructure.Interface
{
  /// <summary>
  /// Drives a view; the view hands itself in and calls OnViewReady when it is loaded.
  /// </summary>
  public abstract class Presenter<TView>
  {
    [ServiceDependency]
    public WorkItem WorkItem { get; set; }

    public TView View { get; set; }

    public virtual void OnViewReady()
    {
    }

    public virtual void OnCloseView()
    {
    }

    /// <summary>
    /// Closes the view in the workspace that shows it, looking through the WorkItem and its parents.
    /// </summary>
    protected void CloseView()
    {
      for (WorkItem workItem = WorkItem; workItem != null; workItem = workItem.Parent)
        foreach (IWorkspace workspace in workItem.Workspaces)
          if (workspace.SmartParts.Contains(View))
            workspace.Close(View);
    }
  }
}

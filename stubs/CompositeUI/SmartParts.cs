// Plain stand-in for the Composite UI Application Block's smart parts and its tab workspace.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.CompositeUI.SmartParts
{
  public interface ISmartPartInfo
  {
    string Title { get; set; }
  }

  public class SmartPartInfo : ISmartPartInfo
  {
    public string Title { get; set; }
  }

  public interface ISmartPartInfoProvider
  {
    ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType);
  }

  public interface IWorkspace
  {
    /// <summary>
    /// The smart parts this workspace shows.
    /// </summary>
    ICollection<object> SmartParts { get; }
    void Show(object smartPart);
    void Close(object smartPart);
  }
}

namespace Microsoft.Practices.CompositeUI.WinForms
{
  /// <summary>
  /// Shows each smart part on a tab of its own, titled by its ISmartPartInfoProvider.
  /// </summary>
  public class TabWorkspace : TabControl, IWorkspace
  {
    public ICollection<object> SmartParts
    {
      get { return TabPages.Cast<TabPage>().SelectMany(p => p.Controls.Cast<object>()).ToList(); }
    }

    public void Show(object smartPart)
    {
      Control control = (Control)smartPart;
      TabPage page = control.Parent as TabPage;
      if (page == null || !TabPages.Contains(page))
      {
        ISmartPartInfoProvider provider = smartPart as ISmartPartInfoProvider;
        page = new TabPage(provider == null ? control.Name : provider.GetSmartPartInfo(typeof(SmartPartInfo)).Title);
        control.Dock = DockStyle.Fill;
        page.Controls.Add(control);
        TabPages.Add(page);
      }
      SelectedTab = page;
    }

    public void Close(object smartPart)
    {
      // Focus leaves the page first: Mono fails when the page that holds the focus is removed.
      Focus();
      TabPages.Remove((TabPage)((Control)smartPart).Parent);
    }
  }
}

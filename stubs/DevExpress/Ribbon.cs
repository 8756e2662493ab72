// Plain stand-in for the DevExpress.XtraBars ribbon: ordinary WinForms controls that a user can
// click (the ribbon a TabControl, a page a TabPage, a group a GroupBox, a button a Button).
using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars.Ribbon
{
  public enum RibbonItemStyles
  {
    Large
  }

  public class RibbonControl : TabControl
  {
  }

  public class RibbonPage : TabPage
  {
    public RibbonPage(string text)
      : base(text)
    {
    }
  }

  public class RibbonPageGroup : GroupBox
  {
    public RibbonPageGroup(string text)
    {
      Text = text;
      Dock = DockStyle.Left;
      Width = 160;
    }
  }
}

namespace DevExpress.XtraBars
{
  public class BarButtonItem : Button
  {
    public BarButtonItem()
    {
      Dock = DockStyle.Fill;
    }

    public event EventHandler ItemClick;

    public string Caption
    {
      get { return Text; }
      set { Text = value; }
    }

    public RibbonItemStyles RibbonStyle { get; set; }
    public int LargeImageIndex { get; set; }

    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);
      if (ItemClick != null)
        ItemClick(this, e);
    }
  }
}

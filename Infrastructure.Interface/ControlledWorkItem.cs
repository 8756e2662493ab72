using Microsoft.Practices.CompositeUI;

namespace HomeTrading.Infrastructure.Interface
{
  /// <summary>
  /// A WorkItem that builds its controller as soon as it is built.
  /// </summary>
  public class ControlledWorkItem<TController> : WorkItem
  {
    public TController Controller { get; private set; }

    protected override void OnBuiltUp()
    {
      base.OnBuiltUp();
      Controller = Items.AddNew<TController>();
    }
  }
}

// Plain stand-in for the Composite UI Application Block and ObjectBuilder: only the members this
// project calls, doing that work (building with injection, services and sites looked up through
// the parents, commands, workspaces).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.ObjectBuilder
{
  [AttributeUsage(AttributeTargets.Constructor)]
  public class InjectionConstructorAttribute : Attribute
  {
  }
}

namespace Microsoft.Practices.CompositeUI
{
  public abstract class ModuleInit
  {
    public virtual void Load()
    {
    }
  }

  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
  public class ServiceDependencyAttribute : Attribute
  {
  }

  [AttributeUsage(AttributeTargets.Property)]
  public class CreateNewAttribute : Attribute
  {
  }

  public class WorkItem
  {
    public WorkItem()
    {
      Items = new ManagedObjectCollection<object>(this, w => w.Items);
      WorkItems = new ManagedObjectCollection<WorkItem>(this, w => w.WorkItems);
      SmartParts = new ManagedObjectCollection<object>(this, w => w.SmartParts);
      Workspaces = new ManagedObjectCollection<IWorkspace>(this, w => w.Workspaces);
      UIExtensionSites = new UIExtensionSiteCollection(this);
      Services = new ServiceCollection(this);
      Commands = new CommandCollection();
      State = new Hashtable();
    }

    public WorkItem Parent { get; private set; }
    public ManagedObjectCollection<object> Items { get; private set; }
    public ManagedObjectCollection<WorkItem> WorkItems { get; private set; }
    public ManagedObjectCollection<object> SmartParts { get; private set; }
    public ManagedObjectCollection<IWorkspace> Workspaces { get; private set; }
    public UIExtensionSiteCollection UIExtensionSites { get; private set; }
    public ServiceCollection Services { get; private set; }
    public CommandCollection Commands { get; private set; }
    public Hashtable State { get; private set; }

    /// <summary>
    /// Called when the builder has made this WorkItem a child of the one that built it.
    /// </summary>
    protected virtual void OnBuiltUp()
    {
    }

    internal object BuildNew(Type type)
    {
      ConstructorInfo[] constructors = type.GetConstructors();
      ConstructorInfo constructor = constructors.FirstOrDefault(c => c.IsDefined(typeof(InjectionConstructorAttribute), false))
        ?? constructors.Single();
      object built = constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
      WorkItem child = built as WorkItem;
      if (child != null)
        child.Parent = this;
      foreach (PropertyInfo property in type.GetProperties())
      {
        if (property.IsDefined(typeof(ServiceDependencyAttribute), true))
          property.SetValue(built, Resolve(property.PropertyType), null);
        else if (property.IsDefined(typeof(CreateNewAttribute), true))
          property.SetValue(built, BuildNew(property.PropertyType), null);
      }
      foreach (MethodInfo method in type.GetMethods())
        foreach (CommandHandlerAttribute handler in method.GetCustomAttributes(typeof(CommandHandlerAttribute), true))
          Commands[handler.CommandName].ExecuteAction += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), built, method);
      if (child != null)
        child.OnBuiltUp();
      return built;
    }

    /// <summary>
    /// A type with no registered service resolves to null here, for constructor parameters and
    /// [ServiceDependency] properties alike. The Composite UI Application Block instead throws
    /// ServiceMissingException for a required service dependency.
    /// </summary>
    private object Resolve(Type type)
    {
      return type == typeof(WorkItem) ? this : Services.Get(type);
    }
  }

  /// <summary>
  /// Objects kept by id; an id not found here is looked up in the parent WorkItem.
  /// </summary>
  public class ManagedObjectCollection<TItem> : IEnumerable<TItem>
  {
    private readonly Dictionary<string, TItem> _items = new Dictionary<string, TItem>();
    private readonly WorkItem _owner;
    private readonly Func<WorkItem, ManagedObjectCollection<TItem>> _sameInParent;

    internal ManagedObjectCollection(WorkItem owner, Func<WorkItem, ManagedObjectCollection<TItem>> sameInParent)
    {
      _owner = owner;
      _sameInParent = sameInParent;
    }

    public TItem this[string id]
    {
      get { return Get<TItem>(id); }
    }

    public T AddNew<T>() where T : TItem
    {
      return AddNew<T>(Guid.NewGuid().ToString());
    }

    public T AddNew<T>(string id) where T : TItem
    {
      T item = (T)_owner.BuildNew(typeof(T));
      Add(item, id);
      return item;
    }

    public void Add(TItem item, string id)
    {
      _items.Add(id, item);
    }

    public T Get<T>(string id) where T : TItem
    {
      TItem item;
      if (_items.TryGetValue(id, out item))
        return (T)item;
      return _owner.Parent == null ? default(T) : _sameInParent(_owner.Parent).Get<T>(id);
    }

    public IEnumerator<TItem> GetEnumerator()
    {
      return _items.Values.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }

  public class ServiceCollection
  {
    private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();
    private readonly WorkItem _owner;

    internal ServiceCollection(WorkItem owner)
    {
      _owner = owner;
    }

    public void Add<T>(T service)
    {
      _services.Add(typeof(T), service);
    }

    public void Remove<T>()
    {
      _services.Remove(typeof(T));
    }

    public T Get<T>()
    {
      return (T)Get(typeof(T));
    }

    public object Get(Type type)
    {
      object service;
      if (_services.TryGetValue(type, out service))
        return service;
      return _owner.Parent == null ? null : _owner.Parent.Services.Get(type);
    }
  }

  public class UIExtensionSiteCollection : ManagedObjectCollection<UIExtensionSite>
  {
    internal UIExtensionSiteCollection(WorkItem owner)
      : base(owner, w => w.UIExtensionSites)
    {
    }

    public void RegisterSite(string name, object element)
    {
      Add(new UIExtensionSite(element), name);
    }
  }

  /// <summary>
  /// A ToolStrip, a drop-down item or a Control that items are added to.
  /// </summary>
  public class UIExtensionSite
  {
    private readonly object _element;

    internal UIExtensionSite(object element)
    {
      _element = element;
    }

    public void Add(object item)
    {
      ToolStrip toolStrip = _element as ToolStrip;
      ToolStripDropDownItem dropDownItem = _element as ToolStripDropDownItem;
      if (toolStrip != null)
        toolStrip.Items.Add((ToolStripItem)item);
      else if (dropDownItem != null)
        dropDownItem.DropDownItems.Add((ToolStripItem)item);
      else
        ((Control)_element).Controls.Add((Control)item);
    }
  }
}

// Plain stand-in for the Composite UI Application Block's commands: invokers are any object's
// events, handlers are [CommandHandler] methods joined by the builder.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.CompositeUI.Commands
{
  [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
  public class CommandHandlerAttribute : Attribute
  {
    public CommandHandlerAttribute(string commandName)
    {
      CommandName = commandName;
    }

    public string CommandName { get; private set; }
  }

  public class Command
  {
    public event EventHandler ExecuteAction;

    public void Execute()
    {
      EventHandler handler = ExecuteAction;
      if (handler != null)
        handler(this, EventArgs.Empty);
    }

    /// <summary>
    /// Raising the invoker's event executes the command.
    /// </summary>
    public void AddInvoker(object invoker, string eventName)
    {
      EventInfo invokerEvent = invoker.GetType().GetEvent(eventName);
      MethodInfo onInvoked = typeof(Command).GetMethod("OnInvoked", BindingFlags.NonPublic | BindingFlags.Instance);
      invokerEvent.AddEventHandler(invoker, Delegate.CreateDelegate(invokerEvent.EventHandlerType, this, onInvoked));
    }

    private void OnInvoked(object sender, EventArgs e)
    {
      Execute();
    }
  }

  /// <summary>
  /// Commands by name, each created on first use.
  /// </summary>
  public class CommandCollection
  {
    private readonly Dictionary<string, Command> _commands = new Dictionary<string, Command>();

    public Command this[string name]
    {
      get
      {
        Command command;
        if (!_commands.TryGetValue(name, out command))
          _commands.Add(name, command = new Command());
        return command;
      }
    }
  }
}

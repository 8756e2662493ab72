namespace HomeTrading.TechnicalAnalysis.Interface.Constants
{
  /// <summary>
  /// Shared names that the module's own WorkspaceNames adds to.
  /// </summary>
  public class WorkspaceNames
  {
  }
}

namespace HomeTrading.TechnicalAnalysis.Interface.Constants
{
  /// <summary>
  /// Shared names that the module's own CommandNames adds to.
  /// </summary>
  public class CommandNames
  {
  }
}

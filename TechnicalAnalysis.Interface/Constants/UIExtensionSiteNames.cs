namespace HomeTrading.TechnicalAnalysis.Interface.Constants
{
  /// <summary>
  /// Shared names that the module's own UIExtensionSiteNames adds to.
  /// </summary>
  public class UIExtensionSiteNames
  {
  }
}

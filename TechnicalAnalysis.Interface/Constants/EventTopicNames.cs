namespace HomeTrading.TechnicalAnalysis.Interface.Constants
{
  /// <summary>
  /// Shared names that the module's own EventTopicNames adds to.
  /// </summary>
  public class EventTopicNames
  {
  }
}

/*
 * Exposes the inherited event topic names here, adding none of its own.
 */
namespace HomeTrading.TechnicalAnalysis.Constants
{
  public class EventTopicNames : Interface.Constants.EventTopicNames
  {
  }
}

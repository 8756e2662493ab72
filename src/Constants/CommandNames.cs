/*
 * Adds the CombinationChart and Technical command name constants to the inherited command names.
 */
using HomeTrading.Infrastructure.Interface;

namespace HomeTrading.TechnicalAnalysis.Constants
{
  public class CommandNames : Interface.Constants.CommandNames
  {
    public const string CombinationChart = "CombinationChart";
    public const string Technical = "Technical";
  }  
}

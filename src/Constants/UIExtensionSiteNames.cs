/*
 * Exposes the inherited UI extension site names here, adding none.
 */
using HomeTrading.Infrastructure.Interface;

namespace HomeTrading.TechnicalAnalysis.Constants
{
  public class UIExtensionSiteNames : HomeTrading.TechnicalAnalysis.Interface.Constants.UIExtensionSiteNames
  {
  }
}

/*
 * Exposes the inherited workspace names here, adding none of its own.
 */
namespace HomeTrading.TechnicalAnalysis.Constants
{
  public class WorkspaceNames : Interface.Constants.WorkspaceNames
  {
  }
}

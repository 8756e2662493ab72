using System;
using System.Diagnostics;

namespace HomeTrading.Infrastructure.Library.Helpers
{
  /// <summary>
  /// Error logging, written through System.Diagnostics.Trace.
  /// </summary>
  public static class EntLibHelper
  {
    public static void Error(Exception ex)
    {
      Trace.TraceError(ex.ToString());
    }
  }
}

/*
 * Declares COM interop enums for a charting control's series kinds and drawable object kinds; Guid
 * and TypeIdentifier make them type-equivalent to the library's own enums rather than bound to one
 * assembly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace STOCKCHARTXLib
{
	[Guid("F24289D5-3AD6-436D-9555-94EF8CCE00D6"), TypeIdentifier("6556e667-f828-4d0e-af3e-c0fc768796cc", "STOCKCHARTXLib.SeriesType")]
	public enum SeriesType
	{
		stLineChart = 502,
		/// <summary>
		/// Has no explicit value, so it takes 503, one past stLineChart, matching otVolumeChart.
		/// </summary>
		stVolumeChart,
		stStockBarChart = 500,
		stStockBarChartHLC = 506,
		stCandleChart = 501
	}
	[Guid("F24289D5-3AD6-436D-9355-94EF8CCE00D6"), TypeIdentifier("6556e667-f828-4d0e-af3e-c0fc768796cc", "STOCKCHARTXLib.ObjectType")]
	public enum ObjectType
	{
		otTextObject = 504,
		otStaticTextObject = 510,
		otSymbolObject = 505,
		otTrendLineObject = 604,
		otLineStudyObject = 604,
		otLineObject = 601,
		otBuySymbolObject = 1,
		otSellSymbolObject = 2,
		otExitSymbolObject = 3,
		otExitLongSymbolObject = 5,
		otExitShortSymbolObject = 6,
		otSignalSymbolObject = 7,
		/// <summary>
		/// The chart kinds reuse the SeriesType numbers (500, 501, 502, 503, 506), so one value
		/// means the same chart in both enums.
		/// </summary>
		otLineChart = 502,
		otVolumeChart = 503,
		otStockBarChart = 500,
		otStockBarChartHLC = 506,
		otCandleChart = 501,
		otIndicator = 497
	}
}

using System;

namespace SOLVAVIA
{
	// whether the tray tooltip text must be rebuilt before it is shown again
	public enum TooltipState
	{
		Outdated,
		Current
	}

	// number and unit helpers of the tray icons
	public static class Miscellaneous_Math
	{
		public static uint Round_Unsigned(double value)
		{
			if (value <= 0d)
				return 0u;
			return (uint)Math.Round(value, MidpointRounding.AwayFromZero);
		}
	}

	public static class Miscellaneous_NumberFormat
	{
		public static string Format_Value(double value)
		{
			return Math.Round(value, 1).ToString("0.0");
		}
	}

	public static class Miscellaneous_MiscellaneousFunction
	{
		public static int Temperature_Fahrenheit(int celsius)
		{
			return (int)Math.Round(celsius * 1.8d + 32d, MidpointRounding.AwayFromZero);
		}

		public static double Temperature_Fahrenheit(double celsius)
		{
			return Math.Round(celsius * 1.8d + 32d, 1);
		}
	}
}

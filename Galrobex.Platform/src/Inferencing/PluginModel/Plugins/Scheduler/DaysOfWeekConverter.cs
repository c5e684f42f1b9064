/*
 * Packs DayOfWeek values into one byte, with bit n standing for day n and Sunday as bit 0, and
 * unpacks them again.
 */
using Galrobex.Platform.Diagnostics;
using Galrobex.Platform.Scheduling;
using System;
using System.Collections.Generic;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
	public static class DaysOfWeekConverter
	{
		public static byte ToByte(this IEnumerable<DayOfWeek> daysOfWeek)
		{
			byte value = 0;
			foreach (var day in daysOfWeek)
			{
				// For example, Monday and Wednesday give 1<<1 | 1<<3 = 2 + 8 = 10, and a repeated
				// day sets the same bit twice.
				value |= (byte)(1 << (int)day);
			}
			return value;
		}

		public static HashSet<DayOfWeek> ToDaysOfWeek(byte daysOfWeekByte)
		{
			var daysOfWeek = new HashSet<DayOfWeek>();
			// Only bits 0 to 6 are read, so bit 7 never yields a day.
			for (int i = 0; i < 7; i++)
			{
				if ((daysOfWeekByte & (1 << i)) != 0)
				{
					daysOfWeek.Add((DayOfWeek)i);
				}
			}
			return daysOfWeek;
		}

	}
}

using System;
using System.Collections.Generic;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.Utilities
{
	public class TimeZoneInformation
	{
		/// <summary>
		/// Maps zone abbreviation to UTC offset in hours and is filled on first use. Lookups use
		/// the name trimmed and upper-cased.
		/// </summary>
		static Dictionary<string, double> ilTimeZones = new Dictionary<string, double>();

		/// <summary>
		/// Gets the Date corresponding to given timeZone for the given dateTime. 
		/// </summary>
		/// <param name="dateTime">DateTime which needs to be converted.</param>
		/// <param name="timeZone">Time Zone</param>
		/// <returns>Date corresponding to given timeZone for the given dateTime.</returns>
		public static DateTime GetDateByTimeZone(DateTime dateTime, string timeZone)
		{
			DateTime recentDate = dateTime;
			try
			{
				if (!string.IsNullOrEmpty(timeZone))
				{
					if (ilTimeZones == null || ilTimeZones.Count == 0)
					{
						PopulateILTimeZones();
					}

					timeZone = timeZone.Trim().ToUpper();
					// An unknown or empty zone name returns the input unchanged.
					if (ilTimeZones.ContainsKey(timeZone))
					{
						double time = ilTimeZones[timeZone];
						// Converts to UTC first, then adds the offset. ToUniversalTime treats an
						// Unspecified kind as local time. Example: 12:00 UTC with "est" (-5) gives
						// 07:00.
						recentDate = dateTime.ToUniversalTime().AddHours(time);
					}
				}
			}
			catch (Exception ilcException)
			{
				ILCException.HandleException(ilcException);
				recentDate = dateTime;
			}
			
			return recentDate;
		}

        /// <summary>
        /// Gets the DateTime corresponding to given timeZone for the given recent dateTime. 
        /// </summary>
        /// <param name="dateTime">DateTime which needs to be converted.</param>
        /// <param name="timeZone">Time Zone</param>
        /// <returns>DateTime corresponding to given timeZone for the given dateTime.</returns>
        public static DateTime GetDateTimeByTimeZone(DateTime dateTime, string timeZone)
        {
            DateTime recentDate = dateTime;
            try
            {
                if (!string.IsNullOrEmpty(timeZone))
                {
                    if (ilTimeZones == null || ilTimeZones.Count == 0)
                    {
                        PopulateILTimeZones();
                    }

                    timeZone = timeZone.Trim().ToUpper();
                    if (ilTimeZones.ContainsKey(timeZone))
                    {
                        double time = ilTimeZones[timeZone];
                        // Assumes dateTime is already in the named zone and subtracts the offset
                        // without calling ToUniversalTime, e.g. 07:00 in EST (-5) becomes 12:00.
                        recentDate = dateTime.Subtract(TimeSpan.FromHours(time));
                    }
                }
            }
            catch (Exception ilcException)
            {
                ILCException.HandleException(ilcException);
                recentDate = dateTime;
            }

            return recentDate;
        }

		/// <summary>
		/// Populates supported Time Zones in ILCenter.
		/// </summary>
		private static void PopulateILTimeZones()
		{
			// Add throws on a duplicate key, so every abbreviation must be unique. The callers'
			// catch would then return the input unchanged.
			ilTimeZones = new Dictionary<string, double>();

			// Offsets may be fractional: ACST is 9.5, i.e. 9 hours 30 minutes.
			ilTimeZones.Add("ACST", 9.5);
			ilTimeZones.Add("ACDT", 10.5);
			ilTimeZones.Add("CST", -6);
			ilTimeZones.Add("EST", -5);
			ilTimeZones.Add("MST", -7);
			ilTimeZones.Add("BUENOSAIRES", -3);
			ilTimeZones.Add("PST", -8);
			ilTimeZones.Add("YST", -9);
			ilTimeZones.Add("AHST", -10);
			ilTimeZones.Add("GMTMINUS12", -12);
			ilTimeZones.Add("NT", -11);
			ilTimeZones.Add("AST", -4);
			ilTimeZones.Add("AT", -2);
			ilTimeZones.Add("GMT", 0);
			ilTimeZones.Add("CET", 1);
			ilTimeZones.Add("EET", 2);
			ilTimeZones.Add("BT", 3);
			ilTimeZones.Add("ZP4", 4);
			ilTimeZones.Add("ZP5", 5);
			ilTimeZones.Add("ZP6", 6);
            ilTimeZones.Add("WAST", 7d);
            ilTimeZones.Add("CCT", 8d);
            ilTimeZones.Add("JST", 9d);
            ilTimeZones.Add("GST", 10d);
            ilTimeZones.Add("GMTPLUS11", 11d);
            ilTimeZones.Add("NZST", 12d);
            ilTimeZones.Add("WAT", -1d);
            ilTimeZones.Add("NZST2", 13d);
}
	}
}

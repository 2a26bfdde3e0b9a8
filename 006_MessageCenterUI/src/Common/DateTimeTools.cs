using System;

namespace MessageCenterUI.Common
{
    /// <summary>
    /// Unix timestamps of local times. Times without a kind, such as parsed clipboard dates, are
    /// taken as local.
    /// </summary>
    public class DateTimeTools
    {
        public const long TOTAL_SECOND_PER_DAY = 24 * 60 * 60;

        /// <summary>
        /// Today's local midnight, in seconds.
        /// </summary>
        public static long GetNowZeroTimestampWithSec()
        {
            return GetTimestampWithSec(DateTime.Today);
        }

        public static long GetTimestampWithSec(DateTime time)
        {
            return new DateTimeOffset(time).ToUnixTimeSeconds();
        }

        public static long GetTimestampWithMil(DateTime time)
        {
            return new DateTimeOffset(time).ToUnixTimeMilliseconds();
        }
    }
}

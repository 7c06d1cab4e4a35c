/*
 * Extension that gives a DateTime as seconds since the Unix epoch, converting it to UTC first.
 */
using System;

namespace DateTimeExtension
{
    public static class DateTimeEx
    {
        static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static double TotalSeconds(this DateTime time)
        {
            // An Unspecified time is treated as local here.
            return (time.ToUniversalTime() - Epoch).TotalSeconds;
        }
    }
}

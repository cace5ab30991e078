/*
 * Converts between DateTime and whole seconds since midnight, January 1 1970 UTC.
 */
using UnityEngine;
using System;

namespace FuseMisc
{
    public static class FuseExtensions
    {
        private static readonly System.DateTime unixEpoch = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        public static long ToUnixTimestamp(this System.DateTime dateTime)
        {
            // The cast drops fractional seconds, and subtraction ignores Kind, so a local time is
            // counted as if it were UTC.
            return (long)(dateTime - unixEpoch).TotalSeconds;
        }
        public static System.DateTime ToDateTime(this long timestamp)
        {
            return unixEpoch.AddSeconds(timestamp);
        }
    }
}

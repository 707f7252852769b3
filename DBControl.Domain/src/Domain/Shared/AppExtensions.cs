/*
 * Extension methods that read loosely typed values and return a default when the value is DBNull,
 * or else convert it with Convert. When no default is passed, null is converted, which gives 0,
 * false or DateTime.MinValue.
 */
using System;

namespace DBControl.Domain.Shared
{
    public static class AppExtensions
    {
        public static string DefaultString(this object value, string defaultValue = "")
        {
            if (value == Convert.DBNull)
            {
                return defaultValue;
            }

            // Only DBNull is caught; a plain null makes ToString throw, and any other value is
            // trimmed.
            return value.ToString().Trim();
        }

        public static decimal DefaultDecimal(this object value, object defaultValue)
        {
            if (value == Convert.DBNull)
            {
                // The default is run through Convert too, so a null default gives 0.
                return Convert.ToDecimal(defaultValue);
            }

            return Convert.ToDecimal(value);
        }

        public static double DefaultDouble(this object value, object defaultValue)
        {
            if (value == Convert.DBNull)
            {
                return Convert.ToDouble(defaultValue);
            }

            return Convert.ToDouble(value);
        }

        public static int DefaultInt(this object value, object defaultValue = null)
        {
            // An empty string also counts as missing, so DBNull or "" with no default gives 0
            // through Convert.ToInt32(null).
            if (value == Convert.DBNull || value.Equals(""))
            {
                return Convert.ToInt32(defaultValue);
            }

            return Convert.ToInt32(value);
        }

        public static DateTime DefaultDateTime(this object value, object defaultValue = null)
        {
            if (value == Convert.DBNull)
            {
                // Convert.ToDateTime(null) gives DateTime.MinValue, so DBNull with no default
                // returns that.
                return Convert.ToDateTime(defaultValue);
            }

            return Convert.ToDateTime(value);
        }

        public static bool DefaultBoolean(this object value, object defaultValue = null)
        {
            if (value == Convert.DBNull)
            {
                // Convert.ToBoolean(null) is false, so DBNull with no default returns false.
                return Convert.ToBoolean(defaultValue);
            }

            return Convert.ToBoolean(value);
        }
    }
}

/*
 * Builds quoted date-time text for SQL strings: either a single timestamp, or a day range of two
 * quoted bounds joined by "and", to follow a BETWEEN.
 */
using System;

namespace DBControl.Domain.Shared
{
    public static class Funcoes
    {
        public static string FormataDataBanco(DateTime data)
        {
            // Fields are not zero-padded, so single-digit months, days, hours, minutes and seconds
            // appear as one digit; Hour uses the 24-hour clock.
            return "'" + data.Year.ToString() + "/" + data.Month.ToString() + "/" + data.Day.ToString() + " " + data.Hour.ToString() + ":" + data.Minute.ToString() + ":" + data.Second.ToString() + "'";
        }

        public static string FormataBuscaDataUnicaBanco(DateTime data)
        {
            // Covers the whole day, from 00:00:00 to 23:59:59, of the given date and ignores its
            // time part.
            return "'" + data.Year.ToString() + "/" + data.Month.ToString() + "/" + data.Day.ToString() + " 00:00:00' and '"
                + data.Year.ToString() + "/" + data.Month.ToString() + "/" + data.Day.ToString() + " 23:59:59'";
        }

        public static string FormataBuscaDataBanco(DateTime data1, DateTime data2)
        {
            // Starts at midnight of data1 and ends at 23:59:59 of data2; their order is not
            // checked.
            return "'" + data1.Year.ToString() + "/" + data1.Month.ToString() + "/" + data1.Day.ToString() + " 00:00:00' and '"
                + data2.Year.ToString() + "/" + data2.Month.ToString() + "/" + data2.Day.ToString() + " 23:59:59'";
        }
    }
}

namespace TordaVik.Utils
{
    using System;

    /// <summary>
    /// classe contenant les méthodes de conversion de DateTime en secondes ou milliseconds et vice versa.
    /// </summary>
    public static class clDate
    {
        /// <summary>
        /// This reference epoch is used by every method here except the DayTime pair, which count
        /// from DateTime(0). For example, 86400 seconds gives 1940-01-01.
        /// </summary>
        private static readonly DateTime DATE_TIME_REF = new DateTime(1939, 12, 31);

        /// <summary>
        /// converti un nb de secondes en DateTime.
        /// </summary>
        /// <param name="pSeconds">nb de secondes à convertir.</param>
        /// <returns>DateTime résultant de la conversion.</returns>
        public static DateTime GetDateTimeFromSeconds(UInt64 pSeconds)
        {
            return DATE_TIME_REF.AddSeconds(pSeconds);
        }

        /// <summary>
        /// converti un nb de millisecondes en DateTime.
        /// </summary>
        /// <param name="pMilliSeconds">nb de millisecondes à convertir.</param>
        /// <returns>DateTime résultant de la conversion.</returns>
        public static DateTime GetDateTimeFromMilliSeconds(Int64 pMilliSeconds)
        {
            return DATE_TIME_REF.AddMilliseconds(pMilliSeconds);
        }

        /// <summary>
        /// converti une DateTime en nb de seconds.
        /// </summary>
        /// <param name="pDateTime">DateTime à convertir.</param>
        /// <returns>le nb de secondes résultant de la conversion.</returns>
        public static UInt64 GetSecondsFromDateTime(DateTime pDateTime)
        {
            // The cast truncates fractional seconds. A date before the reference gives a negative
            // span, whose cast to UInt64 is not meaningful.
            return (UInt64)((pDateTime - DATE_TIME_REF).TotalSeconds);
        }

        /// <summary>
        /// converti une DateTime en nb de milliseconds.
        /// </summary>
        /// <param name="pDateTime">DateTime à convertir.</param>
        /// <returns>le nb de millisecondes résultant de la conversion.</returns>
        public static Int64 GetMilliSecondsFromDateTime(DateTime pDateTime)
        {
            return (Int64)((pDateTime - DATE_TIME_REF).TotalMilliseconds);
        }

        /// <summary>
        /// converti un nombre de secondes en DateTime.
        /// </summary>
        /// <param name="pSeconds">le nombre de secondes à convertir.</param>
        /// <returns>DateTime résultant.</returns>
        public static DateTime GetDateTimeFromDayTimeSeconds(UInt64 pSeconds)
        {
            // The count starts from year 1, so for a value under 86400 only the time-of-day part
            // is relevant.
            return new DateTime(0).AddSeconds(pSeconds);
        }

        /// <summary>
        /// converti un dateTime en nombre de secondes.
        /// </summary>
        /// <param name="pDateTime">le datetime à convertir.</param>
        /// <returns>le nombre de seconds.</returns>
        public static UInt64 GetDayTimeSecondsFromDateTime(DateTime pDateTime)
        {
            return (ulong)((pDateTime - new DateTime(0)).TotalSeconds);
        }

        /// <summary>
        /// converti une DateTime en nb de jours.
        /// </summary>
        /// <param name="pDateTime">la DateTime à convertir.</param>
        /// <returns>le nombre de jours résultant de la conversion.</returns>
        public static UInt16 GetDaysFromDateTime(DateTime pDateTime)
        {
            // The cast truncates to whole days and to 16 bits, so dates more than 65535 days after
            // the reference do not fit.
            return (UInt16)((pDateTime - DATE_TIME_REF).TotalDays);
        }

        /// <summary>
        /// converti un nombre de jours en DateTime.
        /// </summary>
        /// <param name="pDays">le nombre de jours à convertir.</param>
        /// <returns>DateTime résultant.</returns>
        public static DateTime GetDateTimeFromDays(UInt16 pDays)
        {
            return DATE_TIME_REF.AddDays(pDays);
        }
    }
}

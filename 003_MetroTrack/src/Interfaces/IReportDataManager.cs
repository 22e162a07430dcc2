using MetroTrack.Data;

namespace MetroTrack.Interfaces
{
    /// <summary>
    /// Calculation class that can be use to retrieve data for reports.
    /// </summary>
    internal interface IReportDataManager
    {
        /// <summary>
        /// Gets the average duration.
        /// </summary>
        /// <param name="pToolRecord">The tool record to get the avg duratin from.</param>
        /// <returns>The average duration a a text string</returns>
        string GetAverageDuration(clToolRecord pToolRecord);

        /// <summary>
        /// Gets the last job the gauge has been used for.
        /// </summary>
        /// <param name="pToolRecord">The tool record to get the last job from.</param>
        /// <returns>The last job performed with this gauge, in the form of a text string</returns>
        string GetLastJob(clToolRecord pToolRecord);

        /// <summary>
        /// Gets the first job the gauge has been used for.
        /// </summary>
        /// <param name="pToolRecord">The tool record to get the first job from.</param>
        /// <returns>The first job performed with this gauge, in the form of a text string</returns>
        string GetFirstJob(clToolRecord pToolRecord);

        /// <summary>
        /// Gets the max duration.
        /// </summary>
        /// <param name="pToolRecord">The tool record to get the max duration from.</param>
        /// <returns>The max duration of jobs performed with this gauge, in the form of a text string</returns>
        string GetMaxDuration(clToolRecord pToolRecord);

        /// <summary>
        /// Gets the min duration.
        /// </summary>
        /// <param name="pToolRecord">The tool record to get the min duration from.</param>
        /// <returns>The min duration of jobs performed with this gauge, in the form of a text string</returns>
        string GetMinDuration(clToolRecord pToolRecord);

        /// <summary>
        /// Gets the max temperature.
        /// </summary>
        /// <param name="pToolRecord">The tool record to get the max temperature from.</param>
        /// <returns>The max temperature maesured when this gauge was used.</returns>
        double GetMaxTemperature(clToolRecord pToolRecord);

        /// <summary>
        /// Gets the min temperature.
        /// </summary>
        /// <param name="pToolRecord">The tool record to get the min temperature from.</param>
        /// <returns>The min temperature measured when this gauge was used.</returns>
        double GetMinTemperature(clToolRecord pToolRecord);

        /// <summary>
        /// Gets the total time in hole.
        /// </summary>
        /// <param name="pToolRecord">The tool record to get the total time in hole from.</param>
        /// <returns>The total time this gauge has been performing jobs.</returns>
        string GetTotalTimeInHole(clToolRecord pToolRecord);

        /// <summary>
        /// Gets the average temperature.
        /// </summary>
        /// <param name="pToolRecord">The tool record to get the average temperature from.</param>
        /// <returns>The average temperature measured when this gauge was used.</returns>
        double GetAverageTemperature(clToolRecord pToolRecord);
		
		/// <summary>
		/// Gets the remaining time on the specified battery
		/// </summary>
		/// <param name="pBatterySN">The battery serial number.</param>
		/// <returns>the remaining time in seconds</returns>
		long GetBatteryRemaining (int pBatterySN);
    }
}

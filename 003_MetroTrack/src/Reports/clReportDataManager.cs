/*
 * Computes per-tool statistics for reports from the jobs linked to a tool record. Every method
 * that takes a tool record splits its AssociatedJobs string on '|' into job IDs, looks each one up
 * through the model, and skips IDs that resolve to nothing. The jobs it finds are folded into a
 * minimum, a maximum or a sum. Durations come back as text in the configured time format, and
 * temperatures as numbers converted from system to user units and rounded to the configured
 * digits. GetAverageTemperature depends on GetTotalTimeInHole, parsing its formatted text back
 * into seconds.
 */
using System;

using MetroTrack.Interfaces;
using MetroTrack.Data;
using MetroTrack.Config;
using MetroTrack.Utils;

using TordaVik.Managers;

namespace MetroTrack.Reports
{
    class clReportDataManager : MetroTrack.Interfaces.IReportDataManager
    {
        #region Attributs

        /// <summary>
        /// Source of job lookups and battery data for every method; it is set once in the
        /// constructor.
        /// </summary>
        IModel _model = null;

        #endregion

        #region Constructeurs

        internal clReportDataManager(IModel pModel)
        {
            _model = pModel;
        }

        #endregion

        #region Interfaces

        public string GetFirstJob(clToolRecord pToolRecord)
        {
            // Starting from the current time means any earlier job replaces it. If no job
            // resolves, or none started before now, the current time is what gets formatted.
            DateTime aFirstJob = DateTime.Now;
            // AssociatedJobs holds job IDs joined by '|'. For example, "12|15" gives two IDs, and
            // an empty string gives a single empty ID.
            string[] aJobIDRs = pToolRecord.AssociatedJobs.Split(new char[] { '|' });

            for (int i = 0; i < aJobIDRs.Length; i++ )
            {
                clJobRecord aJobRecord = _model.GetJobFromIDR(aJobIDRs[i]);
                if (aJobRecord == null)
                    continue;
                if (aJobRecord.StartDate < aFirstJob)
                    aFirstJob = aJobRecord.StartDate;
            }

            return aFirstJob.ToString(clConfig.GetInstance().DateFormat);
        }

        public string GetLastJob(clToolRecord pToolRecord)
        {
            // DateTime(0) is the smallest DateTime value, so any resolved job's start date
            // replaces it. With no resolved job, that minimum date is formatted.
            DateTime aLastJob = new DateTime(0);
            string[] aJobIDRs = pToolRecord.AssociatedJobs.Split(new char[] { '|' });

            for (int i = 0; i < aJobIDRs.Length; i++)
            {
                clJobRecord aJobRecord = _model.GetJobFromIDR(aJobIDRs[i]);
                if (aJobRecord == null)
                    continue;
                if (aJobRecord.StartDate > aLastJob)
                    aLastJob = aJobRecord.StartDate;
            }

            return aLastJob.ToString(clConfig.GetInstance().DateFormat);
        }

        public string GetAverageDuration(clToolRecord pToolRecord)
        {
            // Time in hole is added up over the jobs that resolve, then divided by the number of
            // IDs in the list. For example, two IDs whose jobs last 100 s and 200 s give 300 / 2 =
            // 150 s.
            double aDuration = 0.0;
            string[] aJobIDRs = pToolRecord.AssociatedJobs.Split(new char[] { '|' });

            for (int i = 0; i < aJobIDRs.Length; i++)
            {
                clJobRecord aJobRecord = _model.GetJobFromIDR(aJobIDRs[i]);
                if (aJobRecord == null)
                    continue;
                aDuration += aJobRecord.TimeInHole;
            }

            aDuration /= aJobIDRs.Length;

            return clMetroTrackUtils.GetUniqueInstance().SecondsToTimeString(aDuration, clConfig.GetInstance().TimeFormat);
        }

        public string GetMaxDuration(clToolRecord pToolRecord)
        {
            // The search starts at 0, so with no resolved job, or only zero-length jobs, the
            // formatted result is a zero duration.
            double aDuration = 0.0;
            string[] aJobIDRs = pToolRecord.AssociatedJobs.Split(new char[] { '|' });

            for (int i = 0; i < aJobIDRs.Length; i++)
            {
                clJobRecord aJobRecord = _model.GetJobFromIDR(aJobIDRs[i]);
                if (aJobRecord == null)
                    continue;
                if (aJobRecord.TimeInHole > aDuration)
                    aDuration = aJobRecord.TimeInHole;
            }

            return clMetroTrackUtils.GetUniqueInstance().SecondsToTimeString(aDuration, clConfig.GetInstance().TimeFormat);
        }

        /// <summary>
        /// Shortest time in hole; 0 when no job resolves.
        /// </summary>
        public string GetMinDuration(clToolRecord pToolRecord)
        {
            // Starting at MaxValue lets the first resolved job always win the comparison.
            double aDuration = Double.MaxValue;
            string[] aJobIDRs = pToolRecord.AssociatedJobs.Split(new char[] { '|' });

            for (int i = 0; i < aJobIDRs.Length; i++)
            {
                clJobRecord aJobRecord = _model.GetJobFromIDR(aJobIDRs[i]);
                if (aJobRecord == null)
                    continue;
                if (aJobRecord.TimeInHole < aDuration)
                    aDuration = aJobRecord.TimeInHole;
            }

            if (aDuration == Double.MaxValue)
                aDuration = 0.0;

            return clMetroTrackUtils.GetUniqueInstance().SecondsToTimeString(aDuration, clConfig.GetInstance().TimeFormat);
        }

        public double GetMaxTemperature(clToolRecord pToolRecord)
        {
            // The search starts at 0 in system units, so only positive maxima replace it; with no
            // resolved job, the converted value of 0 is returned.
            double aTemperature = 0.0;
            string[] aJobIDRs = pToolRecord.AssociatedJobs.Split(new char[] { '|' });

            for (int i = 0; i < aJobIDRs.Length; i++)
            {
                clJobRecord aJobRecord = _model.GetJobFromIDR(aJobIDRs[i]);
                if (aJobRecord == null)
                    continue;
                if (aJobRecord.MaxTemperature > aTemperature)
                    aTemperature = aJobRecord.MaxTemperature;
            }

            // Conversion to user units happens after the search, so the comparisons are made in
            // system units.
            return Math.Round(clConfig.GetInstance().GetTemperatureUnits().SystemToUser(aTemperature), clConfig.GetInstance().NbDigits);
        }

        /// <summary>
        /// Lowest job minimum temperature in user units; 0 when no job resolves.
        /// </summary>
        public double GetMinTemperature(clToolRecord pToolRecord)
        {
            // Starting at MaxValue lets the first resolved job's minimum always replace it; the
            // comparison runs in system units before conversion.
            double aTemperature = Double.MaxValue;
            string[] aJobIDRs = pToolRecord.AssociatedJobs.Split(new char[] { '|' });

            for (int i = 0; i < aJobIDRs.Length; i++)
            {
                clJobRecord aJobRecord = _model.GetJobFromIDR(aJobIDRs[i]);
                if (aJobRecord == null)
                    continue;
                if (aJobRecord.MinTemperature < aTemperature)
                    aTemperature = aJobRecord.MinTemperature;
            }

            if (aTemperature == Double.MaxValue)
                aTemperature = 0.0;

            return Math.Round(clConfig.GetInstance().GetTemperatureUnits().SystemToUser(aTemperature), clConfig.GetInstance().NbDigits);
        }

        public double GetAverageTemperature(clToolRecord pToolRecord)
        {
            double aTemperature = 0.0;
            // The total is obtained by formatting the summed seconds as text and parsing them
            // back, so its precision is that of the configured time format.
            double aTotalTime = clMetroTrackUtils.GetUniqueInstance().TimeStringToSeconds(GetTotalTimeInHole(pToolRecord), clConfig.GetInstance().TimeFormat);
            string[] aJobIDRs = pToolRecord.AssociatedJobs.Split(new char[] { '|' });

            for (int i = 0; i < aJobIDRs.Length; i++)
            {
                clJobRecord aJobRecord = _model.GetJobFromIDR(aJobIDRs[i]);
                if (aJobRecord == null)
                    continue;
                // Each job adds the midpoint of its min and max temperature, weighted by its share
                // of the total time. For example, a 100 s job with midpoint 50 and a 300 s job
                // with midpoint 90, over 400 s, give 12.5 + 67.5 = 80.
                aTemperature += ((aJobRecord.MaxTemperature + aJobRecord.MinTemperature) / 2.0) * aJobRecord.TimeInHole / aTotalTime;
            }

            return Math.Round(clConfig.GetInstance().GetTemperatureUnits().SystemToUser(aTemperature), clConfig.GetInstance().NbDigits);
        }

        public string GetTotalTimeInHole(clToolRecord pToolRecord)
        {
            double aDuration = 0.0;
            string[] aJobIDRs = pToolRecord.AssociatedJobs.Split(new char[] { '|' });

            for (int i = 0; i < aJobIDRs.Length; i++)
            {
                clJobRecord aJobRecord = _model.GetJobFromIDR(aJobIDRs[i]);
                if (aJobRecord == null)
                    continue;
                // Same summation as the average duration, but without the division, so the result
                // is the plain sum of the resolved jobs.
                aDuration += aJobRecord.TimeInHole;
            }

            return clMetroTrackUtils.GetUniqueInstance().SecondsToTimeString(aDuration, clConfig.GetInstance().TimeFormat);
        }

        public long GetBatteryRemaining(int pBatterySN)
        {
            // Passes straight through to the model; no job list is involved.
            return _model.GetBatteryRemaining(pBatterySN);
        }

        #endregion
    }
}

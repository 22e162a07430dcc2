/*
 * Holds a job summary and renders it as text, one line per field followed by one line per marker
 * job.
 */
using System;
using System.Collections;

namespace TordaVik.GaugeStructure
{
    public class clJobs
    {

        public uint DataPointer;
        public uint MesureCompte;
        public byte NbJobs;
        public clMarkerJob[] MarkerJobs;

        /// <summary>
        /// Each marker line gets a stop time only when pStopTime has an entry at that index, and
        /// those entries must be DateTime values because of the cast.
        /// </summary>
        public string ToString(ArrayList pStopTime)
        {
            string lRetVal = string.Empty;

            lRetVal = "DataPointer : " + this.DataPointer.ToString() + "\r\n";
            lRetVal += "Mesure count : " + this.MesureCompte.ToString() + "\r\n";
            lRetVal += "NbJobs : " + this.NbJobs.ToString() + "\r\n";

            for (int i = 0; i < this.MarkerJobs.Length; i++)
            {
                lRetVal += "Marqueur" + i.ToString() + " : " + MarkerJobs[i].ToString();
                if (pStopTime != null && pStopTime.Count > i)
                    lRetVal += "\tStop : " + ((DateTime)pStopTime[i]).ToString("HH:mm:ss");
                lRetVal += "\r\n";
            }

            return lRetVal;
        }
    }
}

/*
 * Estimates battery life by scaling the base active and inactive currents with temperature lookup
 * tables, then averaging them over one sampling period. GetBatteryExpectedLife calls
 * GetConsumptionAtTemperature, which calls GetTemperatureIndex to find the table row. The three
 * tables are expected to share one ascending order and one length of at least two entries.
 */
namespace MetroToolBox.Products
{
    public class clLUTConsumptionStrategy : clConsumptionStrategy
    {
        private readonly float[] mAcquisitionArray;
        //! flash duration
        private readonly double mFlashDuration;
        private readonly float[] mStandbyArray;
        //! @brief Table contenant les temperatures disponibles
        private readonly float[] mTemperature;
        /// <summary>
        /// Temperature used as the upper end of the interpolation line past the second-to-last
        /// table temperature; that path is taken only when this value exceeds 200.
        /// </summary>
        private readonly double _maxTemperature;

        public clLUTConsumptionStrategy(float[] pTemperature, float[] pStandbyArray, float[] pAcquisitionArray,
            double pFlashDuration, double pConsoAnaOn, double pConsoAnaOff, double pDefaultWarmup, double pMaxTemperature)
            : base(pConsoAnaOn, pConsoAnaOff, pDefaultWarmup)
        {
            mTemperature = pTemperature;
            mStandbyArray = pStandbyArray;
            mAcquisitionArray = pAcquisitionArray;
            mFlashDuration = pFlashDuration;
            _maxTemperature = pMaxTemperature;

        }

        //! @brief Retourne la duree de vie de la batterie x mois a l'echantillonnage y en %
        //! @param pRemainingBattery    =  La capacité en pourcent de la batterie
        //! @param pSampling            =  L'échantillonnage
        //! @param pExpectedTemperature =  La temperature d'utilisation
        public override int GetBatteryExpectedLife(long pRemainingBattery, int pSampling, int pExpectedTemperature, double pGateTime, clBattery pBattery)
        {
            double lConsoAnaOff = mConsoAnaOff;
            double lConsoAnaOn = mConsoAnaOn;
            double lAlarmGate = 0;

            //! Get current consumption
            GetConsumptionAtTemperature(pExpectedTemperature, ref lConsoAnaOn, ref lConsoAnaOff);

            //! Compute the capacity
            double lStorage = ((pRemainingBattery) * (pBattery.GetBatteryCapacityTemperatureCorrection(pExpectedTemperature)));

            // Zero or negative gate times add nothing, so the gate is just flash time plus warmup
            // (scaled by 1000).
            if (0 >= pGateTime)
            {
                lAlarmGate = mFlashDuration + mDefaultWarmup * 1000;
            }
            else
            {
                lAlarmGate = (mFlashDuration + mDefaultWarmup * 1000) + pGateTime;
            }

            double lMeanConsommation;

            // A sampling period no longer than the gate counts as fully active; this also keeps
            // zero or negative sampling away from the division below.
            if (pSampling <= lAlarmGate)
            {
                lMeanConsommation = lConsoAnaOn;
            }
            else
            {
                // Weighted average of the two currents, e.g. gate 600, sampling 6000, on 10, off 1
                // gives (5400*1 + 600*10)/6000 = 1.9.
                lMeanConsommation = ((pSampling - lAlarmGate) * lConsoAnaOff + lAlarmGate * lConsoAnaOn) /
                                    (double)pSampling;
            }

            return (int)System.Math.Round(lStorage / (lMeanConsommation * 360 * 24), 0);

        }

        /// <summary>
        /// Multiplies the caller's currents in place by temperature factors, so callers must pass
        /// the base currents.
        /// </summary>
        public void GetConsumptionAtTemperature(int pExpectedTemperature, ref double pConsoAnaOn, ref double pConsoAnaOff)
        {
            int lTemperatureIndex = GetTemperatureIndex(pExpectedTemperature);

            // Example: common temperature 85, _maxTemperature 250, standby factors 1.2 then 3.0,
            // expected 170 gives 1.2 + 85*1.8/165 ≈ 2.13; inputs above 250 extend the same line.
            if ((pExpectedTemperature > mTemperature[mTemperature.Length - 2]) && _maxTemperature > 200)
            {
                // Interpolate between the last common temperature and the maximum temperature
                float mMaxStandbyConso = mStandbyArray[mStandbyArray.Length - 2];
                float mMaxAcquisitionConso = mAcquisitionArray[mAcquisitionArray.Length - 2];

                float mExistingMaxTemperatureStandbyConso = mStandbyArray[mStandbyArray.Length - 1];
                float mExistingMaxTemperatureAcquisitionConso = mAcquisitionArray[mAcquisitionArray.Length - 1];

                float mCommonTemperature = mTemperature[mTemperature.Length - 2];
                float mMaxExistingTemperature = (float)_maxTemperature;

                float mInterpolatedStandbyConso = mMaxStandbyConso +
                                                    ((float)pExpectedTemperature - mCommonTemperature) *
                                                    (mExistingMaxTemperatureStandbyConso - mMaxStandbyConso) / (mMaxExistingTemperature - mCommonTemperature);

                float mInterpolatedAcquisitionconso = mMaxAcquisitionConso +
                                                    ((float)pExpectedTemperature - mCommonTemperature) *
                                                    (mExistingMaxTemperatureAcquisitionConso - mMaxAcquisitionConso) / (mMaxExistingTemperature - mCommonTemperature);

                pConsoAnaOn *= mInterpolatedAcquisitionconso;
                pConsoAnaOff *= mInterpolatedStandbyConso;
            }
            else
            {
                // Out-of-range indexes leave the value unscaled.
                if (lTemperatureIndex >= 0 && lTemperatureIndex < mAcquisitionArray.Length)
                    pConsoAnaOn *= mAcquisitionArray[lTemperatureIndex];

                if (lTemperatureIndex >= 0 && lTemperatureIndex < mStandbyArray.Length)
                    pConsoAnaOff *= mStandbyArray[lTemperatureIndex];
            }


        }
        public int GetTemperatureIndex(int pExpectedTemperature)
        {
            int i = mTemperature.Length;

            // Walks down from the top and stops at the first entry not above the input, e.g.
            // {-20,0,25,60} with 30 gives 2; inputs below every entry end at 0.
            while (--i > 0 && pExpectedTemperature < mTemperature[i])
            {
            }

            //! Ne pas oublier le -1 car i correspond a la taille
            return i;
        }

    }
}

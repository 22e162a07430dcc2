/*
 * Estimates battery life from fixed active and inactive currents with no temperature tables,
 * weighting the active current by the warmup time within one sampling period.
 */
namespace MetroToolBox.Products
{
    public class clOldConsumptionStrategy : clConsumptionStrategy
    {
        public clOldConsumptionStrategy(double pConsoAnaOn, double pConsoAnaOff, double pDefaultWarmup)
            : base(pConsoAnaOn, pConsoAnaOff, pDefaultWarmup)
        {
        }

        //! @brief this function return the consumption ratio on aired time of the battery
        public override int GetBatteryExpectedLife(long pRemainingBattery, int pSampling,
            int pExpectedTemperature, double pGateTime, clBattery pBattery)
        {
            double lMeanConsommation = 0f;
            double lBatteryLeftMC = pRemainingBattery * pBattery.GetBatteryCapacityTemperatureCorrection(pExpectedTemperature);

            // Replacing a non-positive warmup writes the field, so later calls keep 0.5.
            if (mDefaultWarmup <= 0f)
            {
                mDefaultWarmup = 0.5f;
            }

            // Integer division truncates, e.g. 1999 becomes 1 and anything under 1000 becomes 0,
            // which then counts as fully active.
            pSampling /= 1000;
            if (pSampling > 0 && pSampling <= mDefaultWarmup)
            {
                lMeanConsommation = mConsoAnaOn;
            }
            else
            {
                // calcul du courant moyen de la periode
                if (pSampling > 0)
                {
                    // Example: sampling 10000 becomes 10; warmup 0.5, on 10, off 1 gives (9.5 +
                    // 5)/10 = 1.45.
                    lMeanConsommation = (mConsoAnaOff * (pSampling - mDefaultWarmup) + mConsoAnaOn * mDefaultWarmup) / pSampling;
                }
                else
                {
                    lMeanConsommation = mConsoAnaOn;
                }
            }

            return (int)System.Math.Round((lBatteryLeftMC) / (lMeanConsommation * 360 * 24), 0);
        }

    }
}

namespace MetroToolBox.Products
{
    /// <summary>
    /// Estimates battery life from capacity and a mean current. The mean current blends the active
    /// and idle consumption over one sampling period.
    /// </summary>
    public abstract class clConsumptionStrategy
    {
        //! @brief default warmup duration
        protected double mDefaultWarmup;
        //! @brief La consommation de courant pour un tool actif
        protected double mConsoAnaOn;
        //! @brief La consommation de courant pour un tool inactif
        protected double mConsoAnaOff;

        public clConsumptionStrategy(double pConsoAnaOn, double pConsoAnaOff, double pDefaultWarmup)
        {
            mConsoAnaOn = pConsoAnaOn;
            mConsoAnaOff = pConsoAnaOff;
            mDefaultWarmup = pDefaultWarmup;
        }

        /// <summary>
        /// Returns the rounded result of capacity divided by (mean current × 360 × 24).
        /// </summary>
        public abstract int GetBatteryExpectedLife(long pRemainingBattery, int pSampling, int pExpectedTemperature, double pGateTime, clBattery pBattery);
    }
}

/*
 * Wraps one tool description and its battery and answers planning questions: battery and memory
 * life, temperature compatibility, capability flags, and which gate times fit a scanning rate. The
 * constructor picks a consumption strategy once from the tool's settings. An empty acquisition
 * table gives an on/off model, and a filled one gives a lookup-table model. Battery-life queries
 * are then delegated to that strategy. The capability and consumption getters return false or zero
 * when no tool module is attached.
 */
using TordaVik.ToolSettingsFileReader;
using TordaVik.ToolsFileReader;
using System;
using System.Collections.Generic;

namespace MetroToolBox.Products
{
    public class clAnyTool
    {
        #region Attributes
        private readonly clBattery mBattery = null;
        /// <summary>
        /// Stays null when no settings exist for the tool id, and GetBatteryExpectedLife then
        /// returns 0.
        /// </summary>
        private clConsumptionStrategy mCurrentStrategy = null;
        private TordaVik.ToolsFileReader.clTool mAssociatedModule = null;
        private clToolSettings mToolSettings = null;
        #endregion

        #region Getters & Setters

        public clBattery Battery
        {
            get { return mBattery; }
        }
        #endregion

        #region Methods
        public clAnyTool(clBattery pBattery, TordaVik.ToolsFileReader.clTool pAssociatedModule)
        {
            mBattery = pBattery;
            mAssociatedModule = pAssociatedModule;

            // The module must be non-null here, because its Id is read before any null check.
            mToolSettings = clToolSettingsFileReader.GetInstance().GetToolSettings(mAssociatedModule.Id);
            // An empty acquisition array selects the on/off model, a non-empty one the
            // lookup-table model, and null settings leave no strategy.
            if (mToolSettings != null && mToolSettings.AcquisitionArray.Length == 0)
            {
                mCurrentStrategy = new clOldConsumptionStrategy(mAssociatedModule.ConsoAnaOn, mAssociatedModule.ConsoAnaOff, mAssociatedModule.DefaultWarmup);
            }
            else if (mToolSettings != null)
            {
                mCurrentStrategy = new clLUTConsumptionStrategy(mToolSettings.Temperatures,
                                                                mToolSettings.StandbyArray,
                                                                mToolSettings.AcquisitionArray,
                                                                mAssociatedModule.FlashDuration,
                                                                mAssociatedModule.ConsoAnaOn,
                                                                mAssociatedModule.ConsoAnaOff,
                                                                mAssociatedModule.DefaultWarmup,
                                                                mAssociatedModule.MaxTemperature);
            }
        }

        public int GetMaxTemperature()
        {
            if (mAssociatedModule != null)
                return mAssociatedModule.MaxTemperature;
            else
                return 0;
        }

        public bool IsHighSamplingTool()
        {
            if (mAssociatedModule != null)
                return mAssociatedModule.HighSamplingCapable;
            else
                return false;
        }

        public bool IsHighResolutionTool()
        {
            if (mAssociatedModule != null)
                return mAssociatedModule.HighResolutionCapable;
            else
                return false;

        }

        public bool IsGateTimeTool()
        {
            if (mAssociatedModule != null)
                return mAssociatedModule.GateTimeCapable;
            else
                return false;
        }

        public bool IsBatteryCompatible(out int pToolTemperature,out int pBatteryTemperature)
        {
            pToolTemperature = 0;
            pBatteryTemperature = 0;

            // A missing tool, a missing battery, or a battery maximum of -1 counts as compatible,
            // with both out temperatures left at 0.
            if (mAssociatedModule == null || mBattery == null || mBattery.GetMaxTemperature() == -1)
                return true;

            pToolTemperature = mAssociatedModule.MaxTemperature;
            pBatteryTemperature = mBattery.GetMaxTemperature();

            // Example: a tool rated 175 with a battery rated 150 gives false, with both values
            // reported to the caller.
            return (pToolTemperature <= pBatteryTemperature);
        }

        public int GetBatteryExpectedLife(long pRemainingBattery, int pSampling,double pGateTime, int pExpectedTemperature)
        {
            if (mCurrentStrategy != null)
                return mCurrentStrategy.GetBatteryExpectedLife(pRemainingBattery, pSampling, pExpectedTemperature, pGateTime, Battery);
            else
                return 0;
        }

        public double GetMemoryExpectedLife(int pSampling, SAMPLING_TYPE pSamplingType, RESOLUTION pResolution)
        {
            // High resolution counts 4 bytes per sample, and every other resolution counts 3.
            int lBytes = pResolution == RESOLUTION.RESOLUTION_HIGH ? 4 : 3;

            if (mToolSettings == null)
                return 0;
            // The divisor 1000 × 3600 × 24 is the number of milliseconds in a day, and the result
            // is rounded to one decimal. Example: memory 8,640,000, sampling 3000 and 3 bytes give
            // 25,920,000,000 / 259,200,000 = 100.0. Any other sampling type divides by a further 2
            // and gives 50.0.
            if (pSamplingType == SAMPLING_TYPE.SINGLE_SHOT)
                return Math.Round(mToolSettings.MemorySize * pSampling / (lBytes * 1000.0 * 3600 * 24), 1);
            else
                return Math.Round(mToolSettings.MemorySize * pSampling / (lBytes * 2.0 * 1000 * 3600 * 24), 1);
        }

        public double GetConsoAnaOn()
        {
            if (mAssociatedModule != null)
                return mAssociatedModule.ConsoAnaOn;
            else
                return 0.0;

        }

        public double GetConsoAnaOff()
        {
            if (mAssociatedModule != null)
                return mAssociatedModule.ConsoAnaOff;
            else
                return 0.0;
        }

        public double GetDefaultWarmup()
        {
            if (mAssociatedModule != null)
                return mAssociatedModule.DefaultWarmup;
            else
                return 0.0;
        }

        /// <summary>
        /// Builds the gate-time choices as strings for a scanning rate. It also reports whether the
        /// selection list should be enabled, which is false only for rates up to 1000.
        /// </summary>
        public List<string> UpdateGateTimeValues(int pScanningRate, out bool pComboBoxEnabled)
        {
            List<string> lGateTimeValues = new List<string>();
            // At these rates the gate time can only equal the rate itself, so a single value is
            // offered.
            if (pScanningRate <= 1000)
            {
                lGateTimeValues.Add(pScanningRate.ToString());
                pComboBoxEnabled = false;
            }
            else if (pScanningRate == 2000)
            {
                double lGateTime = 100;
                double lWarmup = GetDefaultWarmup();

                // The warmup is scaled by 1000 and a 500 margin is added. Example: a warmup of 0.5
                // admits 100 through 1000, since 1000 + 500 + 500 = 2000.
                while (lGateTime + lWarmup * 1000 + 500 <= 2000)
                {
                    lGateTimeValues.Add(lGateTime.ToString());
                    lGateTime += 100;
                }
                // 2000 is always offered at this rate, even though it fails the loop condition.
                lGateTimeValues.Add("2000");
                pComboBoxEnabled = true;

            }
            else if (pScanningRate > 1000 && pScanningRate <= 2000)
            {

                double lGateTime = 100;
                // Rates strictly between 1000 and 2000 step by 100 up to the rate. Example: 1550
                // gives 100 through 1500.
                while (lGateTime <= pScanningRate)
                {
                    lGateTimeValues.Add(lGateTime.ToString());
                    lGateTime += 100;
                }
                pComboBoxEnabled = true;
            }
            else
            {
                double lGateTime = 100;
                // Rates above 2000 are capped, giving the 20 values 100 through 2000.
                while (lGateTime <= 2000)
                {
                    lGateTimeValues.Add(lGateTime.ToString());
                    lGateTime += 100;
                }
                pComboBoxEnabled = true;
            }

            return lGateTimeValues;
        }
        #endregion
    }
}

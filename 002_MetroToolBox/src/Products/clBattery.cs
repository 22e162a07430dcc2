using TordaVik.BatteryDataFileReader;
using System;
using System.Linq;

namespace MetroToolBox.Products
{
  public class clBattery
  {
    String mName;

    public clBattery(String pName)
    {
      this.mName = pName;
    }

    public String Name
    {
      get { return mName; }
    }

    public int CalculateBatteryCapacity(int pExpectedTemperature)
    {
      clAbstractBattery lBattery = clBatteryDataFileReader.GetInstance().GetBattery(this.Name);
      // An unknown battery name yields 0 instead of an exception.
      if (lBattery == null)
        return 0;
      int[] mCapacityLUT = lBattery.GetLUT();
      int temp = 0;

      // Below format version 5 the table has one entry per degree starting at -55, so 20 gives
      // index 75. From version 5 on, entries are 5 degrees apart starting at -50, and adding 50.5
      // before dividing maps 20 to index 14.
      if (lBattery.GetFormatVersion() < 5)
        temp = pExpectedTemperature + 55;
      else
        temp = (int)((pExpectedTemperature + 50.5) / 5.0);

      // Out-of-range temperatures are clamped to the first or last table entry rather than
      // failing.
      temp = Math.Max(temp, 0);
      temp = Math.Min(temp, mCapacityLUT.Length - 1);
      return mCapacityLUT[temp];
    }

    /// <summary>
    /// Calculates the relative change in the capacity according to a temperature.
    /// The capacity of a battery is temperature dependent and decreases with rising or falling temperature
    /// </summary>
    /// <param name="pExpectedTemperature">The maximum temperature $ amount the device will be exposed to</param>
    /// <returns>A factor (ranging from 0 to 1) on how much the capacity is reduced</returns>
    public double GetBatteryCapacityTemperatureCorrection(int pExpectedTemperature)
    {
      // Capacity at 20 degrees is the reference, so a value of 20 returns exactly 1.
      int lReferenceCapacity = CalculateBatteryCapacity(20);
      // An unknown battery has no capacity, so its life reads as 0.
      if (lReferenceCapacity == 0)
        return 0;
      return (double)CalculateBatteryCapacity(pExpectedTemperature) / (double)lReferenceCapacity;
    }

    /// <summary>
    /// Returns the maximum temperature for a battery as defined in the data file.
    /// </summary>
    /// <returns>Maximum temperature or 0 if the battery was not found in the data file.</returns>
    public int GetMaxTemperature()
    {
      clAbstractBattery lBattery = clBatteryDataFileReader.GetInstance().GetBattery(this.Name);
      // An unknown battery name yields 0 instead of an exception.
      if (lBattery != null)
        return (int)(lBattery.MaxTemperature);
      else
        return 0;
    }
  }
}

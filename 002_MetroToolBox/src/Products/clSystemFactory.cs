/*
 * A single shared factory builds batteries and tools by name and supplies the choice lists:
 * products, batteries, sample rates, temperatures and remaining percentages. The product name list
 * is read once from the tools file reader, when the instance is first created, and is kept in a
 * static field. Compatibility filtering walks that list and asks each tool whether it accepts a
 * battery name. Batteries are built fresh from their name on every call.
 */
using System;
using System.Collections;
using TordaVik.BatteryDataFileReader;
using TordaVik.ToolsFileReader;


namespace MetroToolBox.Products
{
    public class clSystemFactory
    {
        /// <summary>
        /// Filled by the private constructor, so it stays null until GetUniqueInstance has run
        /// once.
        /// </summary>
        private static String[]  mDefinedProducts;
        private static clSystemFactory  mUniqueInstance = null;
        
        private clSystemFactory()
        {
            mDefinedProducts = clToolsFileReader.GetInstance().GetDefinedProducts();
        }

        public static clSystemFactory GetUniqueInstance()
        {
            if (mUniqueInstance == null)
            {
                mUniqueInstance =  new clSystemFactory();
            }
            return mUniqueInstance;
        }

        /// <summary>
        /// The result keeps the order of mDefinedProducts. GetToolByName must return a tool for
        /// every defined product, or the compatibility call throws.
        /// </summary>
        public ArrayList GetProductsFromBattery(clBattery pBattery)
        {
               ArrayList lList=new ArrayList();
               foreach (String product in mDefinedProducts)
               {
                  if (clToolsFileReader.GetInstance().GetToolByName(product).IsToolCompatibleWithBattery(pBattery.Name))
                     lList.Add(product);
               }
               return lList;
        }

        #region Public Methods


        public clBattery CreateBatteryFromName(String pBatteryName)
        {
            return new clBattery(pBatteryName);
        }

        public clAnyTool CreateProduct(String pProductName, String pBatteryName)
        {
            // Only the empty string returns null here; a null name passes this check.
            if (pBatteryName == string.Empty)
                return null;

            clBattery lBattery = CreateBatteryFromName(pBatteryName);
            // The product must exist, because clAnyTool's constructor reads the module's Id.
            return new clAnyTool(lBattery, clToolsFileReader.GetInstance().GetToolByName(pProductName));
        }

        public String[] GetDefinedProducts(String pBatteryName)
        {
            // With no battery there is no filtering, and the shared array itself is returned.
            // Changes a caller makes to it therefore show up in later calls.
            if (pBatteryName == string.Empty)
                return mDefinedProducts;

            clBattery lBattery = CreateBatteryFromName(pBatteryName);
            ArrayList lProducts=GetProductsFromBattery(lBattery);
            // Copies the untyped list into a string array, keeping its order.
            String[] lReturnedProducts=new String[lProducts.Count];
            for (int i=0; i<lReturnedProducts.Length; i++)
            {
               lReturnedProducts[i] = (String)lProducts[i];
            }
            return lReturnedProducts;
        }

        public String[] GetDefinedBatteries(String pProductName)
        {
            TordaVik.ToolsFileReader.clTool lTool = clToolsFileReader.GetInstance().GetToolByName(pProductName);
            // An unknown product gives an empty array rather than null.
            if (lTool == null)
                return new String[0];
            else
                return lTool.Batteries;
        }

        public int GetToolMaxTemperatureFromName(String pProductName)
        {
            TordaVik.ToolsFileReader.clTool lTool = clToolsFileReader.GetInstance().GetToolByName(pProductName);
            if (lTool == null)
                return 0;
            else
                return lTool.MaxTemperature;
        }

        public bool GetToolHighSamplingFromName(String pProductName)
        {
            TordaVik.ToolsFileReader.clTool lTool = clToolsFileReader.GetInstance().GetToolByName(pProductName);
            if (lTool == null)
                return false;
            else
                return lTool.HighSamplingCapable;
        }

        /// <summary>
        /// Keeps only the V4 batteries that at least one defined product accepts, in the reader's
        /// order, and returns their names. Each battery is rebuilt from its name for the check.
        /// </summary>
        public String[] GetDefinedBatteries()
        {
            ArrayList lBatteriesArray=clBatteryDataFileReader.GetInstance().GetV4Batteries();
            ArrayList lAcceptableBatteriesArray=new ArrayList();
            foreach (clAbstractBattery lBattery in lBatteriesArray)
            {
                clBattery lFactoredBattery = new clBattery(lBattery.Name);
                if (GetProductsFromBattery(lFactoredBattery).Count > 0)
                    lAcceptableBatteriesArray.Add(lBattery);
            }
            String[] lReturnedBatteries=new String[lAcceptableBatteriesArray.Count];
            for (int i = 0; i < lReturnedBatteries.Length; i++)
            {
                lReturnedBatteries[i]=   (lAcceptableBatteriesArray[i] as clAbstractBattery).Name;
            }
            return lReturnedBatteries;
        }

        public String[] GetDefinedSampleRates(bool pIsHighSamplingDefined)
        {
          
            // High sampling gives 11 slots with 0.01 and 0.1 first, and otherwise 9 slots starting
            // at 1. The shared values that follow fill either array exactly up to "90".
            String[] lSampleRates = null;
           int lIndex=0;
           if (pIsHighSamplingDefined)
           {
               lSampleRates = new String[11];
               lSampleRates[lIndex] = "0.01";
               lIndex++;
               lSampleRates[lIndex] = "0.1";
               lIndex++;
           }
           else
           {
               lSampleRates = new String[9];
           }
            
           lSampleRates[lIndex] = "1";
           lIndex++;
           lSampleRates[lIndex] = "2";
           lIndex++;
           lSampleRates[lIndex] = "5";
           lIndex++;
           lSampleRates[lIndex] = "10";
           lIndex++;
           lSampleRates[lIndex] = "20";
           lIndex++;
           lSampleRates[lIndex] = "30";
           lIndex++;
           lSampleRates[lIndex] = "45";
           lIndex++;
           lSampleRates[lIndex] = "60";
           lIndex++;
           lSampleRates[lIndex] = "90";

           return lSampleRates;
        }

        /// <summary>
        /// Always returns 20 through 150, so a maximum below 150 trims nothing. It adds 177, 185
        /// and 200 where the maximum reaches them, then appends the maximum itself if it exceeds
        /// the last entry. Example: 180 gives …150, 177, 180, and 160 gives …150, 160.
        /// </summary>
        public int[] GetDefinedTemperatures(int pMaxTemperature)
         {
            ArrayList lTemperatureArray = new ArrayList();
            lTemperatureArray.Add(20);
            lTemperatureArray.Add(50);
            lTemperatureArray.Add(70);
            lTemperatureArray.Add(90);
            lTemperatureArray.Add(110);
            lTemperatureArray.Add(130);
            lTemperatureArray.Add(150);
            if (pMaxTemperature >= 177)
                lTemperatureArray.Add(177);
            if (pMaxTemperature >= 185)
                lTemperatureArray.Add(185);
            if (pMaxTemperature >= 200)
                lTemperatureArray.Add(200);
            if ((int)lTemperatureArray[lTemperatureArray.Count - 1] < pMaxTemperature)
                lTemperatureArray.Add(pMaxTemperature);
            int[] lReturnedTab = new int[lTemperatureArray.Count];
            for (int lI = 0;lI < lReturnedTab.Length;lI++)
            {
                lReturnedTab[lI] = (int) lTemperatureArray[lI];
            }
            return lReturnedTab;

         }

        public string[] GetDefinedRemainingPercentage()
        {
            String[] lRemainingPercentageArray = new String[20];
           for (int lI=0;lI<lRemainingPercentageArray.Length;lI++)
           {
               // Integer division gives a step of 100 / 20 = 5, so the entries run 100, 95, … down
               // to 5, and 0 never appears. A length that does not divide 100 would truncate the
               // step.
               lRemainingPercentageArray[lI] = (100/lRemainingPercentageArray.Length*(lRemainingPercentageArray.Length-lI)).ToString();
             }

            return lRemainingPercentageArray;
        }




        #endregion
    }
}

/*
 * Converts a system data pointer into a measure count, which depends on the tool type.
 */
using System;

namespace TordaVik.GaugeStructure
{
    class clGaugeStructureUtils
    {

        //Nb de mesures par data pointer selon l'outil
        internal static UInt32 ConvertDataPointerToNumberOfMeasures(UInt32 pDataPointer, teToolType pToolType)
        {
            UInt32 lReturnValue;
            switch (pToolType)
            {
                case teToolType.TL_SAS:
                    // SAS pointers start past a 128 offset, so 428 gives 100, while other tools
                    // give 300 / 3 = 100.
                    lReturnValue = (pDataPointer - 128) / 3;
                    break;
                default:
                    lReturnValue = pDataPointer / 3;
                    break;
            }

            return lReturnValue;
        }
    }
}

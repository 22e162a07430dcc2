/*
 * Picks a UNITS value from a units name, converts integer temperatures between the system scale
 * (Celsius, returned unchanged for SI) and Fahrenheit for Imperial users, and supplies the
 * matching symbol.
 */
using System;

namespace MetroToolBox.Utils
{
    public class clTools
    {
        public static UNITS GetUnitsFromName(string pName)
        {
            // The match is case-sensitive, and any other name, including an empty one, falls back
            // to SI; pName must not be null.
            if (pName.IndexOf("Imperial") >= 0)
                return UNITS.UNIT_IMPERIAL;
            else
                return UNITS.UNIT_SI;
        }

        public static int ConvertSystemToUser(UNITS pUnit, int pTemperature)
        {
            switch (pUnit)
            {
                case UNITS.UNIT_SI:
                    return pTemperature;
                case UNITS.UNIT_IMPERIAL:
                    // Integer division truncates, so 21 becomes 189/5 = 37, then 69 rather than
                    // 69.8.
                    return (9 * pTemperature / 5) + 32;
                default:
                    return pTemperature;
            }
        }

        public static int ConvertUserToSystem(UNITS pUnit, int pTemperature)
        {
            switch (pUnit)
            {
                case UNITS.UNIT_SI:
                    return pTemperature;
                case UNITS.UNIT_IMPERIAL:
                    // Truncation makes round trips drift: 69 gives 5*37/9 = 20, not the original
                    // 21.
                    return (5 * (pTemperature - 32)) / 9;
                default:
                    return pTemperature;
            }
        }

        public static string GetUnitSymbol(UNITS pUnit)
        {
            string temperatureSymbol = string.Empty;
            switch (pUnit)
            {
                case UNITS.UNIT_SI:
                    temperatureSymbol = "°C";
                    break;
                case UNITS.UNIT_IMPERIAL:
                    temperatureSymbol = "°F";
                    break;
                // Unrecognised units get no symbol.
                default:
                    temperatureSymbol = string.Empty;
                    break;
            }
            return temperatureSymbol;
        }
    }
}

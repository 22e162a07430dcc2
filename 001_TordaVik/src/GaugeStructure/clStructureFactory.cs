/*
 * Maps a raw tool-type byte to the concrete object for each part of a tool's data: system,
 * parameters, mark table, environment, beep block and statistics. Each getter passes the byte
 * through clGaugeUtil.ConvertToolType and switches on the result. Types a getter does not list
 * yield null, so callers must check the result; GetMarkTable has no switch and returns a table for
 * any type. One implementation is often shared across a family, as with clPRM4Env and clPrm4Stat
 * for the PRM5 types. Every call creates a fresh object, while the factory itself is a single
 * shared instance.
 */
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
    internal class clStructureFactory
    {
        /// <summary>
        /// Created on the first GetInstance call and returned by every later call.
        /// </summary>
        static clStructureFactory mUniqueInstance = null;

        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        private clStructureFactory()
        {
        }

        public static clStructureFactory GetInstance()
        {
            if (mUniqueInstance == null)
            {
                mUniqueInstance = new clStructureFactory();
            }
            return mUniqueInstance;
        }

        /// <summary>
        /// clPRM4Syst covers the whole gauge list, including the PRM4, PRM5, CGM4, CGM5 and XTA
        /// types; SAS, the two WOOS types and TL_STERILOGb get their own classes, and any other
        /// type gives null.
        /// </summary>
        internal clSyst GetToolSyst(byte pToolType)
        {
            clSyst lSyst;

            switch (clGaugeUtil.ConvertToolType(pToolType))
            {
                case teToolType.TL_SAS:
                    lSyst = new clSASSyst();
                    break;
                case teToolType.TL_IGAUGEPIEZO:
                case teToolType.TL_IGAUGEQUARTZ:
                case teToolType.TL_PRM4:
                case teToolType.TL_CGM4B:
                case teToolType.TL_CGM4HT:
                case teToolType.TL_MULTILOG4:
                case teToolType.TL_CGM4N:
                case teToolType.TL_PRM5:
                case teToolType.TL_PRM5U:
                case teToolType.TL_IGAUGE2:
                case teToolType.TL_IQUARTZ5:
                case teToolType.TL_CGM5:
                case teToolType.TL_IQUARTZ5xHT:
                case teToolType.TL_HYBRID:
                case teToolType.TL_IGAUGE_HP_HT:
                case teToolType.TL_MULTILOG5_HP_HT:
                case teToolType.TL_AMETROLOG5_075:
                case teToolType.TL_XTA:
                    lSyst = new clPRM4Syst();
                    break;
                case teToolType.TL_WOOS_DAD:
                    lSyst = new clDADSyst();
                    break;
                case teToolType.TL_WOOS_MUM:
                    lSyst = new clMUMSyst();
                    break;
                case teToolType.TL_STERILOGb:
                    lSyst = new clStlgBSyst();
                    break;
                default:
                    lSyst = null;
                    break;
            }
            return lSyst;
        }

        /// <summary>
        /// TL_PRM4, the CGM4 types, TL_IGAUGEPIEZO, TL_IGAUGEQUARTZ, TL_MULTILOG4 and TL_STERILOGb
        /// fall to default and give null here, even though GetToolSyst handles them; the
        /// tool-specific classes receive the converted type.
        /// </summary>
        internal clParam GetToolParam(byte pToolType)
        {
            clParam lParam;

            teToolType lToolType = clGaugeUtil.ConvertToolType(pToolType);

            switch (lToolType)
            {
                case teToolType.TL_PRM5:
                case teToolType.TL_PRM5U:
                case teToolType.TL_IGAUGE2:
                case teToolType.TL_IQUARTZ5:
                case teToolType.TL_IGAUGE_HP_HT:
                    lParam = new clPrm5Param(lToolType);
                    break;
                case teToolType.TL_MULTILOG5_HP_HT:
                    lParam = new clMultilog5Param(lToolType);
                    break;
                case teToolType.TL_CGM5:
                case teToolType.TL_IQUARTZ5xHT:
                case teToolType.TL_HYBRID:
                    lParam = new clCgm5Param(lToolType);
                    break;
                case teToolType.TL_XTA:
                    lParam = new clXTAParam(lToolType);
                    break;
                case teToolType.TL_AMETROLOG5_075:
                    lParam = new clAMetrolog5Param(lToolType);
                    break;
                case teToolType.TL_SAS:
                    lParam = new clSASParam();
                    break;
                case teToolType.TL_WOOS_DAD:
                    lParam = new clDADParam();
                    break;
                case teToolType.TL_WOOS_MUM:
                    lParam = new clMUMParam();
                    break;
                default:
                    lParam = null;
                    break;
            }
            return lParam;
        }
        /// <summary>
        /// Unlike the other getters, this one builds a new mark table for any converted type, known
        /// or not.
        /// </summary>
        internal clMarkTable GetMarkTable(byte pToolType)
        {
            clMarkTable lMarkTable;
            teToolType lToolType = clGaugeUtil.ConvertToolType(pToolType);
            lMarkTable = new clMarkTable(lToolType);
            return lMarkTable;
        }
        /// <summary>
        /// Only the CGM5-, XTA- and PRM5-family types get an environment; TL_PRM4 itself, the CGM4
        /// types, SAS, WOOS and TL_STERILOGb return null.
        /// </summary>
        internal clEnv GetToolEnv(byte pToolType)
        {
            clEnv lEnv;

            switch (clGaugeUtil.ConvertToolType(pToolType))
            {
                case teToolType.TL_CGM5:
                case teToolType.TL_IQUARTZ5xHT:
                case teToolType.TL_HYBRID:
                    lEnv = new clCGM5Env();
                    break;
                case teToolType.TL_XTA:
                    lEnv = new clXTAEnv();
                    break;
                case teToolType.TL_PRM5:
                case teToolType.TL_PRM5U:
                case teToolType.TL_IGAUGE2:
                case teToolType.TL_IQUARTZ5:
                case teToolType.TL_IGAUGE_HP_HT:
                case teToolType.TL_MULTILOG5_HP_HT:
                case teToolType.TL_AMETROLOG5_075:
                    lEnv = new clPRM4Env();
                    break;
                default:
                    lEnv = null;
                    break;
            }
            return lEnv;
        }

        /// <summary>
        /// Beep blocks are split along a different line than GetToolEnv: TL_MULTILOG5_HP_HT gets
        /// the PRM4 block, while the PRM5 types and the CGM4 types get the CGM4 block.
        /// </summary>
        internal clBeepBlock GetToolBeep(byte pToolType)
        {
            clBeepBlock lBeep;
            switch (clGaugeUtil.ConvertToolType(pToolType))
            {
                case teToolType.TL_CGM4B:
                case teToolType.TL_CGM4HT:
                case teToolType.TL_CGM4N:
                case teToolType.TL_PRM5:
                case teToolType.TL_PRM5U:
                case teToolType.TL_IGAUGE2:
                case teToolType.TL_IQUARTZ5:
                case teToolType.TL_CGM5:
                case teToolType.TL_IQUARTZ5xHT:
                case teToolType.TL_HYBRID:
                case teToolType.TL_IGAUGE_HP_HT:
                case teToolType.TL_AMETROLOG5_075:
                    lBeep = new clCGM4BeepSpecialBlock();
                    break;
                case teToolType.TL_IGAUGEPIEZO:
                case teToolType.TL_IGAUGEQUARTZ:
                case teToolType.TL_PRM4:
                case teToolType.TL_MULTILOG4:
                case teToolType.TL_MULTILOG5_HP_HT:
                    lBeep = new clPRM4BeepSpecialBlock();
                    break;
                case teToolType.TL_XTA:
                    lBeep = new clXTABeepSpecialBlock();
                    break;
                case teToolType.TL_STERILOGb:
                    lBeep = new clSterilogBBeepSpecialBlock();
                    break;
                default:
                    lBeep = null;
                    break;
            }
            return lBeep;
        }

        /// <summary>
        /// Both case groups create clPrm4Stat, so every listed type gets the same statistics class;
        /// SAS, the WOOS types and TL_STERILOGb give null.
        /// </summary>
        internal clStat GetToolStat(byte pToolType)
        {
            clStat lStat;
            teToolType lToolType = clGaugeUtil.ConvertToolType(pToolType);

            switch (lToolType)
            {
                case teToolType.TL_CGM4B:
                case teToolType.TL_CGM4HT:
                case teToolType.TL_MULTILOG4:
                case teToolType.TL_CGM4N:
                case teToolType.TL_PRM5:
                case teToolType.TL_PRM5U:
                case teToolType.TL_IGAUGE2:
                case teToolType.TL_IQUARTZ5:
                case teToolType.TL_CGM5:
                case teToolType.TL_IQUARTZ5xHT:
                case teToolType.TL_HYBRID:
                case teToolType.TL_IGAUGE_HP_HT:
                case teToolType.TL_MULTILOG5_HP_HT:
                case teToolType.TL_AMETROLOG5_075:
                case teToolType.TL_XTA:
                    lStat = new clPrm4Stat();
                    break;
                case teToolType.TL_IGAUGEPIEZO:
                case teToolType.TL_IGAUGEQUARTZ:
                case teToolType.TL_PRM4:
                    lStat = new clPrm4Stat();
                    break;
                default:
                    lStat = null;
                    break;
            }
            return lStat;
        }
    }
}

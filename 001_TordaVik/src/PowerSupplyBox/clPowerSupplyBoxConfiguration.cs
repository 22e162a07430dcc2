/*
 * Holds an IP address string and a port number for a connection target.
 */
using System;

namespace TordaVik.PowerSupplyBox
{
    public class clPowerSupplyBoxConfiguration
    {
        #region Constants
        private const int IP_PORT = 10001;
        #endregion

        #region Fields
        private string _IPAdress;
        private Int32 _port;
        
        #endregion

        #region Properties
        public string IPAdress
        {
            get
            {
                return _IPAdress;
            }
            set
            {
                _IPAdress = value;
            }
        }
        public Int32 IPport
        {
            get
            {
                return _port;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only the port is initialized, to 10001. It has no setter, so it stays fixed, while
        /// IPAdress remains null until it is assigned through its setter.
        /// </summary>
        public clPowerSupplyBoxConfiguration()
        {
            _port = IP_PORT;
        }
        #endregion
    }
}

/*
 * Pairs a test's name, parameter object and result with one internal clCommand; the header setters
 * write straight into that command's header, and GetCommand copies the parameter values into the
 * command's parameter list before returning it. The parameter can be replaced at any time, since
 * the list is rebuilt on each call.
 */
using TordaVik.ASIC.Parameters;

namespace TordaVik.ASIC
{
    public class clASICTest
    {
        private string _name;
        /// <summary>
        /// Created once in the constructor and reused, so every GetCommand call returns the same
        /// instance.
        /// </summary>
        private clCommand _command;
        private clASICTestParam _param;
        private clASICTestResult _result;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public clASICTestParam Parameter
        {
            get { return _param; }
            set { _param = value; }
        }

        public clASICTestResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public clASICTest()
        {
            _command = new clCommand();
            _name = string.Empty;
            _param = null;
            _result = null;

        }
        #region Mutateurs pour les propriétés du Header

        public void SetFunctionality(COMMAND_FUNCTIONALITY pFunctionality)
        {
            _command.Header.Fonctionnality = pFunctionality;
        }
        public COMMAND_FUNCTIONALITY GetFunctionality()
        {
            return _command.Header.Fonctionnality;
        }

        public void SetTestNumber(byte pTestNumber)
        {
            _command.Header.TestNumber = pTestNumber;
        }
        public byte GetTestNumber()
        {
            return _command.Header.TestNumber;
        }

        public void SetPeriod(uint pPeriod)
        {
            _command.Header.Period = pPeriod;
        }
        #endregion

        //Reconstruire la commande
        public clCommand GetCommand()
        {
            // Clearing first stops repeated calls from appending the values twice; with a null
            // parameter, the command goes out with an empty parameter list.
            _command.Params.Clear();
            if (_param != null)
            {
                foreach (uint param in _param.Values)
                {
                    _command.Params.Add(param);
                }
            }
            return _command;
        }
    }
}

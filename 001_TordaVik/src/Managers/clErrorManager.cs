#region USING DIRECTIVES

using System;
using System.Text;
using TordaVik.Utils;

#endregion

namespace TordaVik.Managers
{
	/// <summary>
	/// Manager for errors.
	/// </summary>
	public class clErrorManager
	{
		#region CONSTRUCTORS-DESTRUCTORS
		
		/// <summary>
		/// Default private constructor for singleton pattern.
		/// </summary>
		private clErrorManager()
		{
		}
		#endregion

		#region PUBLIC_METHODS
			
		/// <summary>
		/// Returns the only instance of the class.
		/// </summary>
		/// <returns>Instance of the class.</returns>
		public static clErrorManager GetInstance()
		{
			if (mUniqueInstance == null)
			{
				mUniqueInstance = new clErrorManager();
			}
			return mUniqueInstance;
		}

		/// <summary>
		/// Gets the error friendlytext corresponding to the error code.
		/// </summary>
		/// <param name="pErrorCode">Handle the error message corresponding to the error code.</param>
		/// <returns>Error message.</returns>
		public string GetErrorMessage(int pErrorCode)
		{
			string lMessage = string.Empty;
			// Codes that are not listed here produce an empty string. Both timeout codes share one
			// message.
			switch ((ERROR_CODES)pErrorCode)
			{
                case ERROR_CODES.ERROR_OPEN_COM:
					lMessage = clLanguageManager.GetInstance().GetString("ERROR_OPEN_COM");
					break;
                case ERROR_CODES.ERROR_CONFIGURE_PORT:
					lMessage = clLanguageManager.GetInstance().GetString("ERROR_CONFIGURE_PORT");
					break;
                case ERROR_CODES.ERROR_START_INTERFACE:
					lMessage = clLanguageManager.GetInstance().GetString("ERROR_START_INTERFACE");
					break;
                case ERROR_CODES.ERROR_READ_PORT:
					lMessage = clLanguageManager.GetInstance().GetString("ERROR_READ_PORT");
					break;
                case ERROR_CODES.ERROR_WRITE_PORT:
					lMessage = clLanguageManager.GetInstance().GetString("ERROR_WRITE_PORT");
					break;
                case ERROR_CODES.ERROR_PARITY:
					lMessage = clLanguageManager.GetInstance().GetString("ERROR_PARITY");
					break;
                case ERROR_CODES.ERROR_READ_TIMEOUT1:
                case ERROR_CODES.ERROR_READ_TIMEOUT2:
					lMessage = clLanguageManager.GetInstance().GetString("ERROR_READ_TIMEOUT");
					break;
			}
			return lMessage;
		}
        
		/// <summary>
		/// Shows an error message in the main window. No extended trace is written.
		/// </summary>
		/// <param name="pErrorCode">Error code to add.</param>
		/// <param name="pErrorMessage">Error message.</param>
		public void SendError(int pErrorCode, string pErrorMessage)
		{
			string lMessage = clLanguageManager.GetInstance().GetString("ERROR_TEXT");
			// Codes of zero or below are left out of the text, and only the message is shown.
			if (pErrorCode > 0) lMessage = lMessage + " : " + pErrorCode.ToString() + "\r\n";
			lMessage = lMessage + " : " + pErrorMessage;
			dlgErrorManager.GetInstance().SetErrorMessage(lMessage);
			// DoEvents pumps the message loop so the error appears at once, even while a long
			// operation holds the UI thread.
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Shows an error message in the main window.
		/// </summary>
		/// <param name="pErrorCode">Error code to add.</param>
		/// <param name="pErrorMessage">Error message.</param>
		/// <param name="pException">Exception to print in extended trace file.</param>
		public void SendError(int pErrorCode, string pErrorMessage, Exception pException)
		{
			string lMessage = clLanguageManager.GetInstance().GetString("ERROR_TEXT");
			if (pErrorCode > 0) lMessage = lMessage + " : " + pErrorCode.ToString() + "\r\n";
			lMessage = lMessage + " : " + pErrorMessage;
			dlgErrorManager.GetInstance().SetErrorMessage(lMessage);
			System.Windows.Forms.Application.DoEvents();
			lMessage += "\r\n";
			// A null exception throws here, after the message has already been shown.
			lMessage += pException.ToString();
			// The trace gets the displayed text plus the full exception. The dialog shows only the
			// short form.
			clExtendedTrace.GetInstance().TraceMessage(lMessage, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
		}

		/// <summary>
		/// Cleans up the manager before exiting Metrolog.
		/// </summary>
		public void CleanUp()
		{
			dlgErrorManager.GetInstance().CleanUp();
		}
		#endregion
		#region PRIVATE_MEMBERS
		private static clErrorManager mUniqueInstance;
		#endregion
	}
}

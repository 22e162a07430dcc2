/*
 * A single lazily created instance converts between second counts and formatted time strings, and
 * static helpers turn enums into localized text and back, stack WinForms labels, merge ArrayLists,
 * filter deleted tool records, read bytes as chars and vet user date and time format strings.
 * Parsing uses the culture from clLanguageManager. Most parse failures are traced through
 * clExtendedTrace and turned into zero or a default value instead of being thrown.
 * SecondsToTimeString writes three-digit days, a dot, then the formatted time, and
 * TimeStringToSeconds reads that shape back by splitting at the first dot.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;


using TordaVik.Managers;
using TordaVik.Utils;
using MetroTrack.Data;


namespace MetroTrack.Utils
{
	/// <summary>
	/// Summary description for clMetroTrackUtils.
	/// </summary>
	internal class clMetroTrackUtils
	{
		
		#region Singleton Management
		private static clMetroTrackUtils _uniqueInstance;
		private clMetroTrackUtils()
		{
			
		}

		/// <summary>
		/// The instance is built on the first call, and later calls return that same object.
		/// </summary>
		internal static clMetroTrackUtils GetUniqueInstance()
		{
			if(_uniqueInstance == null)
					_uniqueInstance=new clMetroTrackUtils();
			return _uniqueInstance;
		}
		#endregion

		
		/// <summary>
		/// Send back a string built from a double seconds
		/// </summary>
		/// <param name="pSeconds">Seconds</param>
		/// <param name="pTimeFormat">Format string to use</param>
		/// <returns></returns>
		public string SecondsToTimeString(Double pSeconds, string pTimeFormat)
		{
			try
			{
				// new DateTime() is the minimum date at midnight, so after adding the span its
				// hour, minute and second fields equal the span's, while whole days only move the
				// date. For 90061 s with "HH:mm:ss" the result is "001.01:01:01". A span of 1000
				// days or more prints four day digits.
				TimeSpan lTime = TimeSpan.FromSeconds(pSeconds);
				DateTime lDate = new DateTime();
				lDate = lDate.Add(lTime); //proper date now

				string lResult = (lTime.Days).ToString("000") +".";
				lResult+=lDate.ToString(pTimeFormat);
				return lResult;
			}
			catch(Exception)
			{
				// Reached when the span cannot be built or added, for example with negative
				// seconds before the minimum date. The caller then gets zero days and a midnight
				// time.
				return "000." + (new DateTime()).ToString(pTimeFormat);
			}
		}		

	
		/// <summary>
		/// Send back a string built from an int seconds
		/// </summary>
		/// <param name="pSeconds">Seconds</param>
		/// <param name="pTimeFormat">Format string to use</param>
		/// <returns></returns>
		public string SecondsToShortTimeString(int pSeconds, string pTimeFormat)
		{
			// Clamps to 86399 s so the date stays on its first day and the output shows 23:59:59
			// instead of wrapping round to 00:00:00.
			if(pSeconds>=(24*3600)) // 1 day
				pSeconds = (24*3600)-1; // max value the user can enter
			DateTime lDate = new DateTime();
			lDate = lDate.Add(TimeSpan.FromSeconds(pSeconds)); //proper date now
			return lDate.ToString(pTimeFormat);
		}
		
		/// <summary>
		/// Convert a string with days.Hour:Minute:second format into seconds
		/// </summary>
		/// <param name="pTextToFormat">String to format</param>
		/// <param name="pTimeFormat">Format string to use</param>
		/// <returns></returns>
		public double TimeStringToSeconds(string pTextToFormat, string pTimeFormat)
		{
			TimeSpan lTime = new TimeSpan();
			int lIndex = 0;
			try
			{
				
				// Without a dot, or with the dot as the first character, nothing is parsed and 0.0
				// is returned without a trace. Example: "002.03:04:05" gives 172800 + 11045 =
				// 183845 seconds.
				lIndex = pTextToFormat.IndexOf(".");
				if(lIndex>0)
				{
					String lDays = pTextToFormat.Substring(0,lIndex);
					// double.Parse uses the thread's current culture, not the language manager's
					// culture used for the time part.
					lTime = lTime.Add(TimeSpan.FromDays(double.Parse(lDays)));

					lIndex++;
					String lTimeFieldsOnly = pTextToFormat.Substring(lIndex,pTextToFormat.Length-lIndex);
					
					// The text after the dot must match pTimeFormat exactly. Only hour, minute and
					// second are kept, so any fractional seconds are dropped.
					DateTime lDate = DateTime.ParseExact(lTimeFieldsOnly,pTimeFormat,clLanguageManager.GetInstance().GetCurrentCulture());
					
					lTime = lTime.Add(TimeSpan.FromHours(lDate.Hour));	
					lTime = lTime.Add(TimeSpan.FromMinutes(lDate.Minute));	
					lTime = lTime.Add(TimeSpan.FromSeconds(lDate.Second));		

					return lTime.TotalSeconds;
				}
			}
			catch(Exception)
			{
				clExtendedTrace.GetInstance().TraceMessage("Error converting days to time span",EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR,0);
			}
			return 0.0;
		}


		
		/// <summary>
		/// Convert a string with Hours:Minutes:seconds format into seconds
		/// </summary>
		/// <param name="pTextToFormat">String to format</param>
		/// <param name="pTimeFormat">Format string to use</param>
		/// <returns></returns>
		public int ShortTimeStringToSeconds(string pTextToFormat, string pTimeFormat)
		{
			TimeSpan lTime = new TimeSpan();
			
			try
			{					
				// No day part is read, so the result stays below 86400. Its trace message is the
				// same one that TimeStringToSeconds uses.
				DateTime lDate = DateTime.ParseExact(pTextToFormat,pTimeFormat,clLanguageManager.GetInstance().GetCurrentCulture());
					
				lTime = lTime.Add(TimeSpan.FromHours(lDate.Hour));	
				lTime = lTime.Add(TimeSpan.FromMinutes(lDate.Minute));	
				lTime = lTime.Add(TimeSpan.FromSeconds(lDate.Second));	

				return (int)lTime.TotalSeconds;
			}
			catch(Exception)
			{
				clExtendedTrace.GetInstance().TraceMessage("Error converting days to time span",EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR,0);
			}
			return 0;
		}
		
		/// <summary>
		/// Any value not listed returns an empty string. The same holds for the other enum-to-text
		/// converters.
		/// </summary>
		public static string ConvertThreeStateToString(THREE_STATE pValue)
		{
			
			switch(pValue)
			{
				case THREE_STATE.THREE_STATE_UNKNOWN:
					return clLanguageManager.GetInstance().GetString("UNKNOWN_TEXT");
				case THREE_STATE.THREE_STATE_YES:
					return clLanguageManager.GetInstance().GetString("YES_TEXT");
				case THREE_STATE.THREE_STATE_NO:
					return clLanguageManager.GetInstance().GetString("NO_TEXT");
			}
			return String.Empty;
		}
		
		public static string ConvertGaugeDeleteCauseToString(GAUGE_DELETE_CAUSE pCause)
		{
			switch(pCause)
			{
				case GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_NONE:
					return clLanguageManager.GetInstance().GetString("NONE_TEXT");
				case GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_SENT:
					return clLanguageManager.GetInstance().GetString("DLG_DELETE_GAUGE_RD1_SHORT_TEXT");
				case GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_LOST_IN_HOLE:
					return clLanguageManager.GetInstance().GetString("DLG_DELETE_GAUGE_RD3_SHORT_TEXT");
				case GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_SCRAPPED:
					return clLanguageManager.GetInstance().GetString("DLG_DELETE_GAUGE_RD4_SHORT_TEXT");
				case GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_OTHER:
					return clLanguageManager.GetInstance().GetString("DLG_DELETE_GAUGE_RD5_SHORT_TEXT");
			}
			return String.Empty;
		}

		public static string ConvertGaugeStatusToString(GAUGE_STATUS pGaugeStatus)
		{
     		switch(pGaugeStatus)
			{
				
				case GAUGE_STATUS.GAUGE_STATUS_UNKNOWN:
					return clLanguageManager.GetInstance().GetString("UNKNOWN_TEXT");
				case GAUGE_STATUS.GAUGE_STATUS_STAND_BY:
					return clLanguageManager.GetInstance().GetString("GAUGE_STATUS_STAND_BY");
				case GAUGE_STATUS.GAUGE_STATUS_ON_JOB:
					return clLanguageManager.GetInstance().GetString("GAUGE_STATUS_ON_JOB");
				case GAUGE_STATUS.GAUGE_STATUS_MAINTENANCE:
					return clLanguageManager.GetInstance().GetString("GAUGE_STATUS_MAINTENANCE");
				case GAUGE_STATUS.GAUGE_STATUS_DELETED:
					return clLanguageManager.GetInstance().GetString("GAUGE_STATUS_DELETED");
			}
			return String.Empty;

		}


		public static GAUGE_STATUS ConvertStringToGaugeStatus(string pGaugeStatusUserFriendlyString)
		{
		
			// The input is compared with the localized texts in turn, so it only reverses
			// ConvertGaugeStatusToString while the same language is active. Unmatched text maps to
			// UNKNOWN, and a null argument throws.
			if(pGaugeStatusUserFriendlyString.CompareTo(clLanguageManager.GetInstance().GetString("UNKNOWN_TEXT"))==0)
				return GAUGE_STATUS.GAUGE_STATUS_UNKNOWN;
			else
				if(pGaugeStatusUserFriendlyString.CompareTo(clLanguageManager.GetInstance().GetString("GAUGE_STATUS_STAND_BY"))==0)
					return GAUGE_STATUS.GAUGE_STATUS_STAND_BY;
			else
				if(pGaugeStatusUserFriendlyString.CompareTo(clLanguageManager.GetInstance().GetString("GAUGE_STATUS_ON_JOB"))==0)
					return GAUGE_STATUS.GAUGE_STATUS_ON_JOB;
			else
				if(pGaugeStatusUserFriendlyString.CompareTo(clLanguageManager.GetInstance().GetString("GAUGE_STATUS_MAINTENANCE"))==0)
					return GAUGE_STATUS.GAUGE_STATUS_MAINTENANCE;
			else
				if(pGaugeStatusUserFriendlyString.CompareTo(clLanguageManager.GetInstance().GetString("GAUGE_STATUS_DELETED"))==0)
					return GAUGE_STATUS.GAUGE_STATUS_DELETED;
			else
				return GAUGE_STATUS.GAUGE_STATUS_UNKNOWN;

		}

		public static string ConvertSensorTypeToString(SENSOR_TYPE pSensorType)
		{
			
			switch(pSensorType)
			{
				case SENSOR_TYPE.SENSOR_TYPE_NONE:
					return clLanguageManager.GetInstance().GetString("CMBBOX_SENSOR_TYPE_NONE");
				case SENSOR_TYPE.SENSOR_TYPE_QUARTZ:
					return clLanguageManager.GetInstance().GetString("CMBBOX_SENSOR_TYPE_QUARTZ");
				case SENSOR_TYPE.SENSOR_TYPE_PIEZO:
					return clLanguageManager.GetInstance().GetString("CMBBOX_SENSOR_TYPE_PIEZO");
			}
			return String.Empty;

		}

		public static  SENSOR_TYPE ConvertStringToSensorType(string pSensorType)
		{
			
			 SENSOR_TYPE SensorType = SENSOR_TYPE.SENSOR_TYPE_NONE;
			// Looks for the literal words "Quartz" and then "Piezo" as substrings, not for the
			// localized combo texts. Quartz wins when both appear, and anything else maps to NONE.
			if(pSensorType.IndexOf("Quartz")>=0)
				SensorType = SENSOR_TYPE.SENSOR_TYPE_QUARTZ;
			else if(pSensorType.IndexOf("Piezo")>=0)
				SensorType = SENSOR_TYPE.SENSOR_TYPE_PIEZO;
			return SensorType;
		}


		public static void DefineLabelPosition(ref System.Windows.Forms.Label[] pLabels,ref int pHorizontalIndex, int pVerticalIndex, ALIGNMENT pAlignement)
		{
                
			// An empty array throws here. On equal widths the earlier label stays the widest,
			// because the comparison is strict.
			System.Windows.Forms.Label lBigLabel= pLabels[0];
			
			foreach(System.Windows.Forms.Label lLabel in pLabels)
			{	
				if(lLabel.Width>lBigLabel.Width)
					lBigLabel = lLabel;
			}
			lBigLabel.Left = pHorizontalIndex;
			// The widest label sets the column, and the caller's horizontal index moves past it.
			// Example: widths 50 and 80 starting at 10 place the wide label at 10 and return 90.
			pHorizontalIndex += lBigLabel.Width;

			
			foreach(System.Windows.Forms.Label lLabel in pLabels)
			{	 
				lLabel.Top=pVerticalIndex;
				// Labels are stacked in array order with VERTICAL_BIG_SPACE between them.
				// pVerticalIndex is passed by value, so the caller does not see the final
				// position.
				pVerticalIndex += clAppearance.VERTICAL_BIG_SPACE + lLabel.Height;
				if(lLabel==lBigLabel)
					continue; // everything positionned correctly
				switch(pAlignement)
				{
					case ALIGNMENT.ALIGNMENT_LEFT:
						lLabel.Left = lBigLabel.Left;
						break;
					// With right alignment the 50-wide label from the example gets Left = 90 - 50
					// = 40. Alignment values other than left and right leave Left unchanged.
					case ALIGNMENT.ALIGNMENT_RIGHT:
						lLabel.Left = lBigLabel.Right - lLabel.Width;
						break;
				}
			}
                        
		}

		public static ArrayList MergeArrayList(ArrayList pArrayList1, ArrayList pArrayList2)
		{
			// pArrayList1 is changed in place and returned. Items of the second list are added
			// only if Equals finds no match, so repeats inside pArrayList2 are added once, while
			// duplicates already in pArrayList1 stay.
			foreach(Object lElement in pArrayList2)
			{
				if(pArrayList1.IndexOf(lElement)<0)
					pArrayList1.Add(lElement);
			}
			return pArrayList1;
		}

		public static bool CheckDeletedItems(clToolRecord pRecord, bool pShowDeletedItems)
		{
			// Returns false only when deleted items are hidden and the record either has a delete
			// cause or has deleted status. True means the record is kept.
			if(!pShowDeletedItems)
			{
				if(pRecord.GaugeDeleteCause != GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_NONE ||
					pRecord.GaugeStatus == GAUGE_STATUS.GAUGE_STATUS_DELETED)
				{
					return false;
				}
			}
			return true;

		}

		/// <summary>
		/// Read a number of characters from the specified BinairyReader
		/// We do an unsigned conversion because .net does not know unsigned char...
        /// </summary>
		public static char[] ReadCharsFromReader(BinaryReader pBr, int pNumberOfChars)
		{
			char[] lResult = new char[pNumberOfChars];
			sbyte[] lSignedChars = new sbyte[lResult.Length];
			try
			{
				for(int i=0;i<lSignedChars.Length;i++)
				{
					lSignedChars[i] = pBr.ReadSByte();
					// A negative sbyte becomes 256 + value, for example -1 gives 255 and -128
					// gives 128, which yields the same 0 to 255 code as an unsigned byte.
					if(lSignedChars[i]<0)
						lResult[i] = (char)(255+lSignedChars[i]+1);
					else
						lResult[i] = (char)lSignedChars[i];
				}			
			}
			catch(Exception)
			{
			}
			// If the stream ends early the exception is swallowed, and the chars not yet read stay
			// '\0'.
			return lResult;
		}
	
		public static string CheckTimeString(String pInitialTimeString)
		{
			String lResult;
			lResult = clLanguageManager.GetInstance().GetPreviouslyDefinedCulture().DateTimeFormat.LongTimePattern;
			// remove the am / pm thing
			int lIndex = lResult.IndexOf("tt");
			// Everything from the first "tt" onward is cut, so "h:mm:ss tt" becomes "h:mm:ss "
			// with its trailing space.
			if(lIndex >= 0)
				lResult = lResult.Substring(0,lIndex);

			try
			{
				DateTime lDate = DateTime.Now;
			
				// The format is tested by formatting the current time and parsing it back with the
				// language manager's culture. Only if that round trip succeeds is the caller's
				// format returned; otherwise the culture's pattern is used.
				string lTimeString = lDate.ToString(pInitialTimeString);
				DateTime lNewDate = DateTime.ParseExact(lTimeString,pInitialTimeString,clLanguageManager.GetInstance().GetCurrentCulture());
				lResult = pInitialTimeString;
			}
			catch(Exception)
			{
				clExtendedTrace.GetInstance().TraceMessage("Pb in time string detected",EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR,0);
			}
			return lResult;		
		}

		public static string CheckDateString(String pInitialDateString)
		{
			String lResult;
			lResult = clLanguageManager.GetInstance().GetPreviouslyDefinedCulture().DateTimeFormat.ShortDatePattern;
			try
			{
				DateTime lDate = DateTime.Now;
			
				string lDateString = lDate.ToString(pInitialDateString);
				// Same round-trip test as CheckTimeString, falling back to the short date pattern,
				// which is not trimmed.
				DateTime lNewDate = DateTime.ParseExact(lDateString,pInitialDateString,clLanguageManager.GetInstance().GetCurrentCulture());
				lResult = pInitialDateString;
			}
			catch(Exception)
			{
				clExtendedTrace.GetInstance().TraceMessage("Pb in date string detected",EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR,0);
			}
			return lResult;		
		}
	}
}

using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Drawing.Printing;
using System.Collections.Generic;
using MetroTrack.Data;
using MetroTrack.Config;
using MetroTrack.Interfaces;
using MetroTrack.Utils;
using TordaVik.Utils;
using TordaVik.Managers;

namespace MetroTrack.Reports
{
	//##########################################################################################################################
	//Abstract class for report generation
	internal abstract class clAbstractReport
	{
		protected ArrayList 					_columns;						//Available columns for report

		protected IModel 						_model;
		protected IReportDataManager	_reportDataManager;

		protected List<object[]> 		_reportRecords;					//List of all records available for this report	

		protected int 							_pageNumber;					//Global variable holding the current page number while printing report  
		protected int 							_lineNumber;						//Global variable holding the current line number (record number displayed) while printing report
		protected ArrayList 				_columnsWidth;					//Global variable  list holding columns width while printing report 
		/// <summary>
		/// Only -1 from InitializeSelector tells that a report has no selectors; this index is kept
		/// for the subclasses' Previous and Next navigation.
		/// </summary>
		protected int 							_currentSelectorIndex;		//Holds the value of the current selector index

		private string 							_reportName;
		private string 							_selectorName;

		/// <summary>
		/// This is the subset of _reportRecords chosen by the current selector and column choices;
		/// printing and export read only this list.
		/// </summary>
		protected List<object[]> 		_displayedRecords;			//List of records effectively displayed within current report (filtering depending on selector & columns selection)
		protected ArrayList 				_displayedColumns;			//List of columns symbol currently displayed  

		//**************************************************************************************************
		//								ABSTRACT METHOD
		//**************************************************************************************************
		//Abstract method that builds the report (records + available columns)
		internal abstract bool BuildReport();

		//Abstract method that obtains the summary information for this report
		internal abstract void GetSummaryInformation( out string pMaxTemperature, out string pEtirh );

		//Abstract method that initializes report selector  
		//Optional output argument that return the collection count ; -1 if this report does not have selectors
		internal abstract string InitializeSelector( out int pCollectionCount );

		//Abstract method called when user clicks on the "Previous" button: displays the data for the previous selector on the report screen
		internal abstract bool PreviousRecord( out string pSelectorValue );

		//Abstract method called when user clicks on the "Next" button: displays the data for the next selector on the report screen
		internal abstract bool NextRecord( out string pSelectorValue );

		//Abstract method that returns the title printed in the report header
		internal abstract string GetReportTitle();

		//**************************************************************************************************
		//								CONSTRUCTOR
		//**************************************************************************************************

		internal clAbstractReport( ArrayList pColumns, IModel pModel, IReportDataManager pReportDataManager, string pReportName, string pSelectorName )
		{
			_columns 			= pColumns;
			
			_reportName 		= pReportName;
			_selectorName 		= pSelectorName;
			
			_model 				= pModel;
			_reportDataManager	= pReportDataManager;
			
			_reportRecords 		= new List<object[]>();
			_displayedRecords 	= new List<object[]>();
			_displayedColumns 	= new ArrayList();
			
			_pageNumber 		= 0;
			_lineNumber 		= 0;
			
			_currentSelectorIndex = 0;
		}

		////////////////////////////////////////////////////////////////////////
		//GetReportName
		//
		//Returns the name of the report as a string
		//
		//Return value
		//
		//Value that contains the name of the report
		////////////////////////////////////////////////////////////////////////
		public string GetReportName()
		{
			return _reportName;
		}

		//Returns the name of the selector linked to this report
		public string GetSelectorText()
		{
			return _selectorName;
		}

		//Getter for _columns
		internal ArrayList GetColumns()
		{
			return _columns;
		}

		//Getter for _reportRecords
		internal List<object[]> GetRecords()
		{
			return _reportRecords;
		}

		//Setter for _displayedRecords
		internal void SetDisplayedRecords( List<object[]> pRecords )
		{
			_displayedRecords = pRecords;
		}

		//Setter for _displayedColumns
		internal void SetDisplayedColumns( ArrayList pColumns )
		{
			_displayedColumns = pColumns;
		}

		//Getter for _displayedColumns
		internal ArrayList GetDisplayedColumns()
		{
			return _displayedColumns;
		}

		////////////////////////////////////////////////////////////////////////
		//BeginPrint
		//
		//Initializes monitoring variables (current page & Line Numbers)
		////////////////////////////////////////////////////////////////////////
		internal virtual void BeginPrint( Object sender, PrintEventArgs e )
		{
			//Reset internal indexes
			_pageNumber 	= 1;
			_lineNumber 	= 0;
			// This list is created here and then cleared in DrawColumnsHeader, so BeginPrint must
			// run before the first PrintPage; PrintDocument raises it first.
			_columnsWidth 	= new ArrayList();
		}

		////////////////////////////////////////////////////////////////////////
		//PrintPage
		//
		//Process to print the current report
		//
		//Arguments
		//
		//sender ( in )
		//Reference on the print document element
		//
		//ev ( in )
		//Contains the PrintPage event arguments i.e. Graphics object & Print margins
		////////////////////////////////////////////////////////////////////////
		internal virtual void PrintPage( Object sender, PrintPageEventArgs ev )
		{
			// Every later vertical position is counted from the top margin; the header height and
			// spacing are added only on pages that draw the header.
			int yPos = ev.MarginBounds.Top;

			//Draw header according to user's preference
			if ( clConfig.GetInstance().ReportConfig.PrintHeaderOnFirstPage )
			{
				//Display header only for the first page
				if ( _pageNumber == 1 )
				{
					DrawReportHeader( ev );

					//Offset of the remaining part of the report
					yPos = yPos + clReport.GetInstance().headerHeight + clReport.GetInstance().spaceAfterHeader;
				}
			}
			else //Display header for each page
			{
				DrawReportHeader( ev );

				//Offset of the remaining part of the report
				yPos = yPos + clReport.GetInstance().headerHeight + clReport.GetInstance().spaceAfterHeader;
			}

			DrawColumnsHeader( ev, ref yPos );

			//Print as many record as possible, in order to fill the page.
			while ( yPos < ev.MarginBounds.Height && _lineNumber < _displayedRecords.Count )
			{
				object[] items = _displayedRecords[_lineNumber] ;

				DrawDataGridViewLine( ev, ref yPos, items );
			}

			//Display page footer
			if ( clConfig.GetInstance().ReportConfig.PrintPageNumber )
				DrawFooter( ev, _pageNumber );
			
			//Increase internal counter
			_pageNumber++;

			//Determine if further page(s) must be printed (at least one remaining record to display)
			ev.HasMorePages = ( _lineNumber < _displayedRecords.Count );
		}

		//Process to export current report to the specified stream
		internal virtual void ExportData( StreamWriter pStream )
		{
			// Any failure is reported through the error manager and not rethrown, so the caller
			// cannot tell a partial export from a complete one.
			try
			{
				//Parcours tous les enregistrements
				foreach ( object[] items in _displayedRecords )
				{
					string lineToWrite = string.Empty;

					//Enregistre 1 ligne de données
					for ( int i = 0 ; i < items.Length ; i++ )
					{
						// A separator follows every value, the last one included, so each exported
						// line ends with the separator. Null items are written as empty text.
						lineToWrite += items[ i ] + clConfig.GetInstance().ReportConfig.ExportSeparator;
					}

					//Ecrit la ligne
					pStream.WriteLine( lineToWrite );
				}
			}
			catch ( Exception ex )
			{
				//Error while exporting data, send error
				clErrorManager.GetInstance().SendError( -1, clLanguageManager.GetInstance().GetString( "-1009" ), ex );
			}
		}

		//Export to clipboard process
		internal virtual string ExportToclipBoard()
		{
			try
			{
				string clipBoardText = string.Empty;

				//Parcours tous les enregistrements
				foreach ( object[] items in _displayedRecords )
				{
					//Enregistre 1 ligne de données
					for ( int i = 0 ; i < items.Length ; i++ )
					{
						clipBoardText += items[ i ] + clConfig.GetInstance().ReportConfig.ExportSeparator;
					}

					// CRLF is added after each record so lines paste as separate rows; after an
					// error the text gathered so far is dropped.
					clipBoardText += "\r\n";
				}

				return clipBoardText;
			}
			catch ( Exception ex )
			{
				//Erreur lors de la copie dans le presse-papier
				clErrorManager.GetInstance().SendError( -1, clLanguageManager.GetInstance().GetString( "-1011" ), ex );
				return string.Empty;
			}
		}

		protected void DrawDataGridViewLine( PrintPageEventArgs printingSettings, ref int pCurrentOffset, object[] pValues )
		{
			//Get font used to print data from configuration 
			Font currentFont = clConfig.GetInstance().ReportConfig.PrintingFont;

			SizeF requiredSize;

			//Determine cell height (columnWidth is fixed, but the string height may vary in function of cell content dimension)
			int requirecHeight = 0;

			for ( int i = 0 ; i < pValues.Length ; i++ )
			{
				// A row is as tall as its tallest cell, measured at the fixed column width from
				// clReport rather than at the width actually drawn, so text in a narrowed column
				// can be clipped. ToString() needs every value to be non-null.
				requiredSize = printingSettings.Graphics.MeasureString( pValues[ i ].ToString(), currentFont, clReport.GetInstance().columnWidth , clReport.GetInstance().StringFormat );

				requirecHeight = Math.Max( requirecHeight, (int)Math.Ceiling( requiredSize.Height ) );
			}

			int currentXAxis = printingSettings.MarginBounds.Left;

			int columnIndex = 0;

			foreach ( Object item in pValues )
			{
				printingSettings.Graphics.DrawString( item.ToString(), currentFont,Brushes.Black, new Rectangle( currentXAxis , pCurrentOffset ,
					(int)_columnsWidth[ columnIndex ], requirecHeight ), clReport.GetInstance().StringFormat );

				printingSettings.Graphics.DrawRectangle( Pens.Black, currentXAxis, pCurrentOffset, (int)_columnsWidth[ columnIndex ], requirecHeight );

				currentXAxis = currentXAxis + (int)_columnsWidth[ columnIndex ];

				columnIndex++;
			}

			//Next line
			_lineNumber++;

			pCurrentOffset = pCurrentOffset + requirecHeight;
		}

		////////////////////////////////////////////////////////////////////////
		//DrawReportHeader
		//
		//Displays report header
		//
		//Arguments
		//
		//printingSettings ( in )
		//Reference on the print document settings (left & right margin, graphics object)
		////////////////////////////////////////////////////////////////////////
		protected void DrawReportHeader( PrintPageEventArgs printingSettings )
		{
			//Draw header rectangle
			printingSettings.Graphics.DrawRectangle( new Pen( new SolidBrush( Color.Black ) ) ,
				printingSettings.MarginBounds.Left,	printingSettings.MarginBounds.Top, printingSettings.MarginBounds.Width, clReport.GetInstance().headerHeight );

			//If a logo must be printed, retrieve the X axis beginning (in function of the logo with, if any)
			//and remove the area required by the logo from the area required by the title
			int xAxin = printingSettings.MarginBounds.Left;
			// The title is centered inside the width that remains once a logo's width and both of
			// its margins have been taken out.
			int titleWidth = printingSettings.MarginBounds.Width;

			//Draw logo, if configured
			if ( clConfig.GetInstance().ReportConfig.InsertBitmapInHeader )
			{
				if ( clConfig.GetInstance().ReportConfig.BitmapPath != String.Empty ) 
				{
					switch ( clConfig.GetInstance().ReportConfig.BitmapPosition )
					{
						case BITMAP_POSITION.BITMAP_POSITION_LEFT :
						{
							//Draw logo within rectangle bounds with or without keeping logo aspect ratio
							if ( clConfig.GetInstance().ReportConfig.KeepAspectRatio )
							{
								// The image is loaded from disk each time a header is printed, so
								// a missing or unreadable file throws out of the print handler.
								Image drawImage = Image.FromFile( clConfig.GetInstance().ReportConfig.BitmapPath );

								// Drawn unscaled and clipped to the logo box, keeping the image's
								// native pixel size; the else branch stretches the image to fill
								// the box instead.
								printingSettings.Graphics.DrawImageUnscaledAndClipped( drawImage, new Rectangle( printingSettings.MarginBounds.Left + clReport.GetInstance().logoMargin,  printingSettings.MarginBounds.Top + clReport.GetInstance().logoMargin,
										clReport.GetInstance().logoWidth, clReport.GetInstance().headerHeight - 2 * clReport.GetInstance().logoMargin ) ) ;
							}
							else
							{
								Image drawImage = Image.FromFile( clConfig.GetInstance().ReportConfig.BitmapPath );

								printingSettings.Graphics.DrawImage( drawImage, printingSettings.MarginBounds.Left + clReport.GetInstance().logoMargin,	printingSettings.MarginBounds.Top + clReport.GetInstance().logoMargin,
									clReport.GetInstance().logoWidth, clReport.GetInstance().headerHeight - 2 * clReport.GetInstance().logoMargin );
							}

							//Update X axis offset & printable area width 
							xAxin = xAxin + clReport.GetInstance().logoWidth + 2 * clReport.GetInstance().logoMargin;

							titleWidth = titleWidth - ( clReport.GetInstance().logoWidth + 2 * clReport.GetInstance().logoMargin );
						}
						break;

						case BITMAP_POSITION.BITMAP_POSITION_RIGHT :
						{
							//Draw logo within rectangle bounds with or without keeping logo aspect ratio
							if ( clConfig.GetInstance().ReportConfig.KeepAspectRatio )
							{
								Image drawImage = Image.FromFile( clConfig.GetInstance().ReportConfig.BitmapPath );

								//Print on the right of the column header line
								printingSettings.Graphics.DrawImageUnscaledAndClipped( drawImage, new Rectangle( printingSettings.MarginBounds.Right - clReport.GetInstance().logoWidth - clReport.GetInstance().logoMargin,
									printingSettings.MarginBounds.Top + clReport.GetInstance().logoMargin, clReport.GetInstance().logoWidth - 2 * clReport.GetInstance().logoMargin, clReport.GetInstance().headerHeight - 2 * clReport.GetInstance().logoMargin ) ) ;
							}
							else
							{
								Image drawImage = Image.FromFile( clConfig.GetInstance().ReportConfig.BitmapPath );

								//Print on the right of the column header line
								printingSettings.Graphics.DrawImage( drawImage, printingSettings.MarginBounds.Right - clReport.GetInstance().logoWidth - clReport.GetInstance().logoMargin,
									printingSettings.MarginBounds.Top + clReport.GetInstance().logoMargin, clReport.GetInstance().logoWidth - 2 * clReport.GetInstance().logoMargin, clReport.GetInstance().headerHeight - 2 * clReport.GetInstance().logoMargin );
							}

							//Update printable area width 
							titleWidth = titleWidth - ( clReport.GetInstance().logoWidth + 2 * clReport.GetInstance().logoMargin ); 
						}
						break;						
					}
				}
			}

			//Display report title
			Font drawFont = clConfig.GetInstance().ReportConfig.TitleFont;

			SizeF size = printingSettings.Graphics.MeasureString( GetReportTitle(), drawFont );
			
			// Centered horizontally on the title area and vertically on the header box, using the
			// measured size of the title text.
			printingSettings.Graphics.DrawString( GetReportTitle(), drawFont, new SolidBrush( Color.Black ) , new RectangleF( ( titleWidth ) / 2 - size.Width / 2 + xAxin ,
				printingSettings.MarginBounds.Top + clReport.GetInstance().headerHeight/2 - size.Height/2 ,	size.Width , size.Height ), clReport.GetInstance().StringFormat );
		}

		////////////////////////////////////////////////////////////////////////
		//DrawColumnsHeader
		//
		//Displays columns header
		//
		//Arguments
		//
		//printingSettings ( in )
		//Reference on the print document settings (left & right margin, graphics object)
		////////////////////////////////////////////////////////////////////////
		protected void DrawColumnsHeader( PrintPageEventArgs printingSettings, ref int pCurrentOffset )
		{
			//Get font used to print header from configuration 
			Font currentFont = clConfig.GetInstance().ReportConfig.PrintingFont;

			int xAxis 		= 0;
			// Every column first gets an equal share of the printable width, rounded up: 700 units
			// over 3 columns gives 234 each. A wider header text widens its column beyond that
			// share.
			int columnsWidth = (int)Math.Ceiling( printingSettings.MarginBounds.Width/(double)_displayedColumns.Count );
			int sizeUsed 	= 0;

			//Reset collection size
			_columnsWidth.Clear();
			int columnIndex = 0;

			//Parcours de toutes les colonnes
			foreach ( clColumn column in _displayedColumns )
			{
				//Draw current column content
				string columnName = column.LongName();

				SizeF requiredSize = printingSettings.Graphics.MeasureString( columnName, currentFont, clReport.GetInstance().columnWidth , clReport.GetInstance().StringFormat );

				//Determine current column width (minimum width = columnsWidth)
				int colWidth = Math.Max( (int)Math.Ceiling( requiredSize.Width ), columnsWidth );

				//Determine if size must be cut off to fir width
				sizeUsed = sizeUsed + colWidth;

				// Once the running total passes the printable width, this column is narrowed so
				// the total ends exactly on the right margin: widths 234, 234 and 300 on a width
				// of 700 overflow by 68, so the last column becomes 232. Any column after that one
				// gets a zero width.
				if ( sizeUsed > printingSettings.MarginBounds.Width )
				{
					//Correct to fit with width
					colWidth = colWidth + printingSettings.MarginBounds.Width - sizeUsed;
					sizeUsed = printingSettings.MarginBounds.Width;
				}

				//Save current column width
				_columnsWidth.Add( colWidth );
				
				//Fill column header background
				printingSettings.Graphics.FillRectangle( new SolidBrush( clReport.GetInstance().headerColor ) ,
					printingSettings.MarginBounds.Left +  xAxis , pCurrentOffset, colWidth, clReport.GetInstance().headerColumnHeigth );

				//Draw column header
				printingSettings.Graphics.DrawRectangle( Pens.Black, printingSettings.MarginBounds.Left +  xAxis , pCurrentOffset, colWidth, clReport.GetInstance().headerColumnHeigth );

				//Insert column header text
				printingSettings.Graphics.DrawString( columnName, currentFont,Brushes.Black, new Rectangle( printingSettings.MarginBounds.Left + xAxis , pCurrentOffset ,
					colWidth, clReport.GetInstance().headerColumnHeigth ), clReport.GetInstance().StringFormat );

				//Increment current column
				columnIndex++;
				
				//Next column
				xAxis = xAxis + colWidth;
			}

			//Increment line offset
			pCurrentOffset = pCurrentOffset + clReport.GetInstance().headerColumnHeigth;
		}

		////////////////////////////////////////////////////////////////////////
		//DrawFooter
		//
		//Displays current report footer
		//
		//Arguments
		//
		//printingSettings ( in )
		//Contains the print margin configuration
		//
		//pPageNumber ( in )
		//Current page number
		////////////////////////////////////////////////////////////////////////
		protected void DrawFooter( PrintPageEventArgs printingSettings, int pPageNumber )
		{
			String pageText = clLanguageManager.GetInstance().GetString( "PAGE_TEXT" ) + pPageNumber.ToString();
			
			Font drawFont = clConfig.GetInstance().ReportConfig.PrintingFont;

			SizeF size = printingSettings.Graphics.MeasureString( pageText, drawFont, printingSettings.MarginBounds.Width , clReport.GetInstance().StringFormat );

			int left	= ( printingSettings.MarginBounds.Left + printingSettings.MarginBounds.Width/2 - (int)size.Width/2 );

			// The page number sits on the bottom margin line, so rows that run past the margin can
			// overlap it.
			int top		= printingSettings.MarginBounds.Bottom - (int)Math.Ceiling( size.Height );

			printingSettings.Graphics.DrawString( pageText, drawFont, Brushes.Black ,
				new Rectangle( left, top,	(int)Math.Ceiling( size.Width ) , (int)Math.Ceiling( size.Height ) ), clReport.GetInstance().StringFormat );
		}

		#region METHODS FOR EACH REPORT

		protected object GetReportElementValue( REPORT_GAUGE_HISTORY_COLUMNS pColumnID, clJobRecord pRecord )
		{
			switch ( pColumnID )
			{
				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_IDR:
							return pRecord.Idr;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_OID:
							return pRecord.Oid;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_JOB_START_DATE:
							return pRecord.StartDate.ToString( clConfig.GetInstance().DateFormat );

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_JOB_END_DATE:
							// DateTime.MaxValue means the job has not stopped yet, so the end date
							// cell is left empty.
							return pRecord.StopDate == DateTime.MaxValue ? String.Empty : pRecord.StopDate.ToString( clConfig.GetInstance().DateFormat );

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_CUSTOMER:
							return pRecord.Client;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_TEST_NUMBER:
							return pRecord.TestNumber;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_WELL:
							return pRecord.WellRecord;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_OPERATOR:
							return pRecord.OperatorName;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_TYPE:
							return pRecord.JobType;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_NUMBER_OF_GAUGES_IN_HOLE_EXPECTED:
							return pRecord.NumberOfGaugesInHoleExpected;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_NUMBER_OF_GAUGES_IN_HOLE_FOUND:
							return pRecord.NumberOfGaugesInHoleFound;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_SUCCESSFUL_RUN:
							return clMetroTrackUtils.ConvertThreeStateToString( pRecord.SuccessfulRun );

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_SUCCESSFUL_GAUGE:
							return clMetroTrackUtils.ConvertThreeStateToString( pRecord.SuccessfullGauge );

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_DATA_TO_CUSTOMER:
							return clMetroTrackUtils.ConvertThreeStateToString( pRecord.DataToCustomer );

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_PROGRAMING_TYPE:
							return pRecord.ProgrammingType;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_MIN_SCANNING_RATE:
							return pRecord.MinScanningRate;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_MAX_SCANNING_RATE:
							return pRecord.MaxScanningRate;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_BATTERY_START:
							return pRecord.BatteryRecordStart.ToString();
				
				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_BATTERY_END:
							return pRecord.BatteryRecordStop.ToString();

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_ACQ_DURATION:
							return clMetroTrackUtils.GetUniqueInstance().SecondsToTimeString( pRecord.AcquisitionTime, clConfig.GetInstance().TimeFormat );

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_IN_HOLE_DURATION:
							return clMetroTrackUtils.GetUniqueInstance().SecondsToTimeString( pRecord.TimeInHole, clConfig.GetInstance().TimeFormat );
				
				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_MIN_TEMPERATURE:
							return Math.Round( clConfig.GetInstance().GetTemperatureUnits().SystemToUser( pRecord.MinTemperature ), clConfig.GetInstance().NbDigits );

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_MAX_PRESSURE:
							return Math.Round( clConfig.GetInstance().GetPressureUnits().SystemToUser( pRecord.MaxPressure ),clConfig.GetInstance().NbDigits );

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_PRESSURE_POINTS:
							return pRecord.NumberOfPresurePoints;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_TEMPERATURE_POINTS:
							return pRecord.NumberOfTemperaturePoints;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_MAX_RUNNING_SPEED:
							return pRecord.MaxRunningSpeed;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_COMMENTS:
							return pRecord.Comments.GetString( clConfig.GetInstance().DateFormat + " " + clConfig.GetInstance().TimeFormat );

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_MAX_TEMPERATURE:
							return Math.Round( clConfig.GetInstance().GetTemperatureUnits().SystemToUser( pRecord.MaxTemperature ),clConfig.GetInstance().NbDigits );

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_ETIRH:
							return pRecord.Etirh;

				case REPORT_GAUGE_HISTORY_COLUMNS.REPORT_GAUGE_HISTORY_COLUMNS_FILENAME:
							return pRecord.FileName;

				// Columns without a mapping print as an empty cell instead of throwing.
				default:
							return String.Empty;
			}
		}

		protected object GetReportElementValue( REPORT_GAUGE_STATUS_COLUMNS pColumnID, clToolRecord pRecord )
		{
			switch ( pColumnID )
			{
				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_SN:
							return pRecord.SerialNumber;

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_TYPE:
							return pRecord.Type;

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_PRESSURE_RANGE:
							// Ranges are rounded up by clMisc.AutoRoundUp and then rounded to the
							// configured number of digits; pressure is passed 1 and temperature 2.
							return Math.Round( clMisc.AutoRoundUp( clConfig.GetInstance().GetPressureUnits().SystemToUser( pRecord.PressureRange ) , 1 ), clConfig.GetInstance().NbDigits );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_TEMPERATURE_RANGE:
							return Math.Round( clMisc.AutoRoundUp( clConfig.GetInstance().GetTemperatureUnits().SystemToUser( pRecord.TemperatureRange ) , 2 ), clConfig.GetInstance().NbDigits );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_LAST_CAL_DATE:
							return pRecord.CalibrationDate.ToString( clConfig.GetInstance().DateFormat );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_NB_JOB_PERFORMED:
							// The count is the number of '|'-separated parts, so an empty string
							// still counts as one job.
							string[] jobs = pRecord.AssociatedJobs.Split('|');
							return jobs.Length;

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_GAUGE_STATUS:
							return clMetroTrackUtils.ConvertGaugeStatusToString( pRecord.GaugeStatus );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_FIRST_JOB:
							return _reportDataManager.GetFirstJob( pRecord );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_LAST_JOB:
							return _reportDataManager.GetLastJob( pRecord );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_AVERAGE_DURATION:
							return _reportDataManager.GetAverageDuration( pRecord );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_MAX_DURATION:
							return _reportDataManager.GetMaxDuration( pRecord );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_MIN_DURATION:
							return _reportDataManager.GetMinDuration( pRecord );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_AVERAGE_TEMPERATURE:
							return _reportDataManager.GetAverageTemperature( pRecord );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_MAX_TEMPERATURE:
							return _reportDataManager.GetMaxTemperature( pRecord );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_MIN_TEMPERATURE:
							return _reportDataManager.GetMinTemperature( pRecord );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_LOCATION:
							return String.Empty;

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_ETIRH:
							return pRecord.Etirh;

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_TIME_TO_MAINTENANCE:
							return pRecord.TimeToMaintenance;

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_SENSOR_TYPE:
							return clMetroTrackUtils.ConvertSensorTypeToString( pRecord.SensorType );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_REDUNDANCY:
							return pRecord.RedundantMemories ? clLanguageManager.GetInstance().GetString( "YES_TEXT" ) : clLanguageManager.GetInstance().GetString( "NO_TEXT" );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_MEMORY_SIZE:
							return pRecord.MemorySize;

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_OD:
							// Length and weight values are converted to user units but not
							// rounded, unlike pressure and temperature.
							return clConfig.GetInstance().GetLengthUnits().SystemToUser( pRecord.Od );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_LENGTH:
							return clConfig.GetInstance().GetLengthUnits().SystemToUser( pRecord.Length );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_WEIGHT:
							return clConfig.GetInstance().GetWeightUnits().SystemToUser( pRecord.Weight );

				case REPORT_GAUGE_STATUS_COLUMNS.REPORT_GAUGE_STATUS_COLUMNS_TOTAL_RECORDING_TIME:
							return clMetroTrackUtils.GetUniqueInstance().SecondsToTimeString( pRecord.TotalRecordingTime, clConfig.GetInstance().TimeFormat );

				default:
							return String.Empty;
			}
		}

		protected String GetReportElementValue( REPORT_BATTERY_HISTORY_COLUMNS pColumnID, clBatteryRecord pRecord )
		{
			switch ( pColumnID )
			{
				case REPORT_BATTERY_HISTORY_COLUMNS.REPORT_BATTERY_HISTORY_COLUMNS_SN:
							return pRecord.SN.ToString();

				case REPORT_BATTERY_HISTORY_COLUMNS.REPORT_BATTERY_HISTORY_COLUMNS_TYPE:
							return pRecord.Type;
				
				case REPORT_BATTERY_HISTORY_COLUMNS.REPORT_BATTERY_HISTORY_COLUMNS_REMAINING:
							// The remaining battery level is always shown with a trailing percent
							// sign.
							return _reportDataManager.GetBatteryRemaining( pRecord.SN ).ToString() + "%";

				default:
							return String.Empty;
			}
		}
		
		#endregion
	}
}

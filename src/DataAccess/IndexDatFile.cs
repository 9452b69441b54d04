/*
 * Reads the XML index of printouts kept for one electronic-journal file in a carrier folder. The
 * path is always the carrier folder, a backslash, and FileItem.FileName. GetPrintItems streams
 * every Action element into a PrintItem list. GetDayReportItem stops at the first Action named
 * "rep.day" and fills a DayReportItem from it. SearchPrintItems loads the whole document and keeps
 * only the Actions that pass the filters in SearchConfig, which both constructors set to a fresh
 * default and callers set before searching. Read errors are logged, and the two reading methods
 * also mark the FileItem as corrupted.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.Xml;
using System.Collections.Generic;

using EjViewer.Data;
using EjViewer.Text;
using EjViewer.LogTools;

namespace EjViewer.DataAccess
{
	class IndexDatFile : BaseFile
	{
		public const string XMLDAT_ACTION = "Action";
		public const string XMLDAT_PRINTOUTNAME = "PrintoutName";
		public const string XMLDAT_PRINTOUTDESCRIPTION = "PrintoutDescription";
		public const string XMLDAT_BEGINPOSITION = "BeginPosition";
		public const string XMLDAT_ENDPOSITION = "EndPosition";
		public const string XMLDAT_CANCELLED = "Canceled";

		public const string XMLDAT_DAYNPRINTOUTS = "day_n.printouts";
		public const string XMLDAT_GRNNPRINTOUTS = "grn_n.printouts";
		public const string XMLDAT_PODATE = "po.date";
		public const string XMLDAT_POTIME = "po.time";
		public const string XMLDAT_CSPOSHAE = "cs_po.sha-e";

		// Receipt tags
		public const string XMLDAT_ITMVAT = "itmvat";
		public const string XMLDAT_ITMNAME = "itmname";
		public const string XMLDAT_ITMTYPE = "itmtype";
		public const string XMLDAT_ITMVAL = "itmval";
		public const string XMLDAT_QUOT = "&quot;";
		public const string XMLDAT_SIGN = "sign";

		// Tra tags
		public const string XMLDAT_TRATOTV = "tra.tot.v";

		// Day report tags
		// Closed receipts
		public const string XMLDAT_DAYNRCPTCLOS = "day_n.rcpt_clos";

		// Canceled receipts
		public const string XMLDAT_DAYNRCPTCANC = "day_n.rcpt_canc";

		// Closed invoices
		public const string XMLDAT_DAYNINVTCLOS = "day_n.inv_clos";

		// Canceled evaluations
		public const string XMLDAT_DAYNEVALCANC = "day_n.eval_canc";

		public const string XMLDAT_DAYRCPTTOTV = "day.rcpt_tot.v";
		public const string XMLDAT_DAYRCPTVATV = "day.rcpt_vat.v";
		public const string XMLDAT_DAYINVTOTV = "day.inv_tot.v";
		public const string XMLDAT_DAYINVVATV = "day.inv_vat.v";
		public const string XMLDAT_DAYRFNDTOTV = "day.rfnd_tot.v";
		public const string XMLDAT_DAYRFNDVATV = "day.rfnd_vat.v";

		//pharmacy tags
		public const string XMLDAT_DAYNEVAL = "day_n.eval";
		public const string XMLDAT_DAYPHTOT = "day.ph_tot";
		public const string XMLDAT_DAYRCPTTOTCANC = "day.rcpt_tot_canc";

		// GRN tags
		public const string XMLDAT_GRNNDAYCLOS = "grn_n.day_clos";

		// Invoice
		public const string XMLDAT_DAYNINVCLOS = "day_n.inv_clos";
		public const string XMLDAT_DAYNINVCANC = "day_n.inv_canc";

		// Refund
		public const string XMLDAT_DAYNRFNDCLOS = "day_n.rfnd_clos";
		public const string XMLDAT_DAYNRFNDCANC = "day_n.rfnd_canc";
		public const string XMLDAT_GRNVATV = "grn.vat.v";
		public const string XMLDAT_GRNTOT = "grn.tot";

		// Info.dat tags
		public const string XMLDAT_INFO = "Info";
		public const string XMLDAT_BEGINDATE = "begin.date";
		public const string XMLDAT_BEGINTIME = "begin.time";
		public const string XMLDAT_VATRATES = "vat_rates";
		public const string XMLDAT_SERIAL = "serial";
		public const string XMLDAT_NIP = "nip";
		public const string XMLDAT_MODEL = "model";
		public const string XMLDAT_VERSION = "version";
		public const string XMLDAT_CURRENCY = "currency";
		public const string XMLDAT_DAYNUMBER = "daynumber";
		public const string XMLDAT_FISCALMODE = "fiscalmode";
		public const string XMLDAT_ENDDATE = "end.date";
		public const string XMLDAT_ENDTIME = "end.time";
		public const string XMLDAT_SHOPID = "shopid";
		public const string XMLDAT_POSID = "posid";
		public const string XMLDAT_CODEPAGE = "codepage";
		public const string XMLDAT_DATASIGN = "data.sign";

		// Additional tags
		public const string XMLDAT_BEGIN = "begin:";

		public const string XMLDAT_RCPT = "rcpt";
		public const string XMLDAT_DAY = "rep.day";
		public const string XMLDAT_CHANGE_ITEM = "change_item";
		public const string XMLDAT_EJ_ACK = "ej_ack";

		public const string XMLDAT_BEGIN_RCPT = "begin:rep.rcpt";
		public const string XMLDAT_BEGIN_DAY = "begin:rep.day";
		public const string XMLDAT_BEGIN_CHANGE_ITEM = "begin:rep.change_item";
		public const string XMLDAT_BEGIN_EJ_ACK = "begin:rep.ej_ack";

		public const string XMLDAT_END_RCPT = "end:rep.rcpt";
		public const string XMLDAT_END_DAY = "end:rep.day";
		public const string XMLDAT_END_CHANGE_ITEM = "end:rep.change_item";
		public const string XMLDAT_END_EJ_ACK = "end:rep.ej_ack";

		/// <summary>
		/// Filter set read only by SearchPrintItems; never null after construction unless a caller
		/// assigns null.
		/// </summary>
		SearchConfig searchConfig;

		/// <summary>
		/// Gets or sets configuration of search.
		/// </summary>
		/// <value>The search config.</value>
		public SearchConfig SearchConfig
		{
			get { return this.searchConfig; }
			set { this.searchConfig = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IndexDatFile"/> class.
		/// </summary>
		public IndexDatFile()
		{
			this.searchConfig = new SearchConfig();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IndexDatFile"/> class.
		/// </summary>
		/// <param name="carrierFolderPath">The carrier folder path.</param>
		public IndexDatFile(string carrierFolderPath)
			: base(carrierFolderPath)
		{
			this.searchConfig = new SearchConfig();
		}

		/// <summary>
		/// Gets the print items.
		/// </summary>
		/// <param name="fileItem">The file item.</param>
		/// <returns></returns>
		public PrintItemList GetPrintItems(FileItem fileItem)
		{
			bool error;
			long convTemp;
			StringBuilder sbPrintDate = new StringBuilder(TEXT_CAPACITY);
			PrintItemList printItemList = new PrintItemList();
			// Plain concatenation with a backslash; the file name is not checked, so a name
			// holding its own separators still resolves under the folder string.
			string fullFilePath = this.carrierFolderPath + "\\" + fileItem.FileName;

			try
			{
				if (File.Exists(fullFilePath))
				{
					// XmlTextReader object is used to get file items under XML specification
					XmlTextReader reader = new XmlTextReader(new StreamReader(fullFilePath));
					// With no resolver, DTDs or external entities named in the file are not
					// fetched.
					reader.XmlResolver = null;

					#region Read operations

					while (reader.Read())
					{
						// Each Action start tag begins one PrintItem, whose fields come from its
						// attributes and child elements.
						if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals(XMLDAT_ACTION))
						{
							// Reading "printoutname", "begin position", "end position", "cancelled attributes"
							error = false;
							PrintItem printItem = new PrintItem();
							// The date builder is shared across Actions, so it is emptied here
							// before each new printout.
							sbPrintDate.Length = 0;

							// Unknown attributes are ignored; a missing BeginPosition or
							// EndPosition leaves the default value and does not count as an error.
							while (reader.MoveToNextAttribute())
							{
								switch (reader.Name)
								{
									case XMLDAT_CANCELLED:
										printItem.Canceled = reader.Value;
										break;
									case XMLDAT_PRINTOUTNAME:
										printItem.PrintoutName = reader.Value;
										break;
									case XMLDAT_PRINTOUTDESCRIPTION:
										printItem.PrintoutDescription = reader.Value;
										break;
									case XMLDAT_BEGINPOSITION:
										// A position that is not a valid long sets the error flag,
										// so the whole printout is dropped rather than added with
										// a bad offset.
										if (long.TryParse(reader.Value, out convTemp))
											printItem.BeginPosition = convTemp;
										else
											error = true;
										break;
									case XMLDAT_ENDPOSITION:
										if (long.TryParse(reader.Value, out convTemp))
											printItem.EndPosition = convTemp;
										else
											error = true;
										break;
								}
							}

							// Go to next read element
							while (reader.Read())
							{
								// Break on </Action> tag
								if (reader.NodeType == XmlNodeType.EndElement && reader.Name.Equals(XMLDAT_ACTION))
									break;

								// ReadElementContentAsInt throws on non-integer text; the outer
								// catch then ends reading, logs, marks the file corrupted, and
								// returns the items collected so far.
								if (reader.NodeType == XmlNodeType.Element)
								{
									switch (reader.Name)
									{
										// Printout SHA
										case XMLDAT_CSPOSHAE:
											printItem.PrintSha = reader.ReadElementContentAsString();
											break;

										// Number of printed fiscal daily reports
										case XMLDAT_DAYNPRINTOUTS:
											printItem.DayNPrintouts = reader.ReadElementContentAsInt();
											break;

										// Number of printed non-fiscal daily reports
										case XMLDAT_GRNNPRINTOUTS:
											printItem.GrnNPrintouts = reader.ReadElementContentAsInt();
											break;

										// The number of paid receipts issued a day;
										// the number of the day report - for other printouts  
										case XMLDAT_DAYNRCPTCLOS:
											printItem.DayNRcptClose = reader.ReadElementContentAsInt();
											break;

										// print date
										case XMLDAT_PODATE:
											// Date and time are joined with a space into
											// "dd.MM.yyyy HH:mm:ss", e.g. "05.03.2012 " then
											// "14:07:31" gives "05.03.2012 14:07:31".
											sbPrintDate.Append(reader.ReadElementContentAsString() + " ");
											break;
										case XMLDAT_POTIME:
											sbPrintDate.Append(reader.ReadElementContentAsString());
											break;

										// The number of cancelled receipts in the region;
										// the number of total count of receipts and invoices - for other printouts
										case XMLDAT_DAYNRCPTCANC:
											printItem.DayNRcptCanc = reader.ReadElementContentAsInt();
											break;
									}
								}
							}
							// The reader stands on the closing Action tag; the outer loop's Read
							// moves past it, so an Action that follows with no whitespace is read.

							if (!error)
							{
								// Adding printout to collection
								DateTime printDate = new DateTime();
								// Exact parse with the format used above; other shapes fall to the
								// halving retry below.
								if (DateTime.TryParseExact(sbPrintDate.ToString(), "dd.MM.yyyy HH:mm:ss", CultureInfo.CurrentCulture, DateTimeStyles.None, out printDate))
								{
									printItem.PrintDate = printDate;
								}
								else
								{
									// When two date/time pairs were appended, the text is
									// "05.03.2012 14:07:3105.03.2012 14:07:31", 38 characters;
									// cutting it to 19 keeps the first pair. If this parse also
									// fails, PrintDate keeps its default value.
									sbPrintDate.Length = sbPrintDate.Length / 2;
									if (DateTime.TryParseExact(sbPrintDate.ToString(), "dd.MM.yyyy HH:mm:ss", CultureInfo.CurrentCulture, DateTimeStyles.None, out printDate))
									{
										printItem.PrintDate = printDate;
									}
								}
								// Only printouts whose position attributes both parsed are added.
								printItemList.Add(printItem);
							}
							#endregion
						}
					}
					reader.Close();
				}
			}
			catch (Exception e)
			{
				// Adding entry in log system
				LogUtil.AddLogMessage(new LogMessage(LogArea.File, LogType.Error, string.Format(FILE_ERROR_FORMAT, fullFilePath, e.Message), LogTarget.Default));

				// Signing file as corrupted
				fileItem.CorruptedFile = true;
			}
			// Descriptions are attached even when reading failed or found nothing, so an empty or
			// partial list is still returned.
			PrintDescription.AddDescription(printItemList);
			return printItemList;
		}

		/// <summary>
		/// Gets the day report item.
		/// </summary>
		/// <returns></returns>
		public DayReportItem GetDayReportItem(FileItem fileItem)
		{
			// Stays null when the file is missing, holds no day report, or reading fails before
			// one is found.
			DayReportItem dayReportItem = null;
			string fullFilePath = this.carrierFolderPath + "\\" + fileItem.FileName;

			try
			{
				if (File.Exists(fullFilePath))
				{
					// XmlTextReader object is used to get file items under XML specification
					XmlTextReader reader = new XmlTextReader(new StreamReader(fullFilePath));
					reader.XmlResolver = null;

					#region Read operations

					while (reader.Read())
					{
						// GetAttribute returns null for an Action with no PrintoutName, and
						// calling Equals on it throws; the catch then marks the file corrupted.
						if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals(XMLDAT_ACTION) && reader.GetAttribute(XMLDAT_PRINTOUTNAME).Equals(XMLDAT_DAY))
						{
							// Create instance of DayReportItem class
							dayReportItem = new DayReportItem();

							// Go to next read element
							while (reader.Read())
							{
								// Break on </Action> tag
								if (reader.NodeType == XmlNodeType.EndElement && reader.Name.Equals(XMLDAT_ACTION))
									break;

								if (reader.NodeType == XmlNodeType.Element)
								{
									// Children not named here are skipped; the integer reads throw
									// on non-numeric text, ending the method through the catch.
									switch (reader.Name)
									{
										// Model of fiscal printer
										case XMLDAT_MODEL:
											dayReportItem.Model = reader.ReadElementContentAsString();
											break;

										// Pharmacy

										// Number of canceled pharmacy evaluations
										case XMLDAT_DAYNEVALCANC:
											dayReportItem.EvalCanc = reader.ReadElementContentAsInt();
											break;


										// Receipt total transaction
										case XMLDAT_DAYRCPTTOTV:
											// Money and VAT totals are kept as the raw element
											// text, not parsed into numbers.
											dayReportItem.RcptTot = reader.ReadElementContentAsString();
											break;

										// Receipt total VAT
										case XMLDAT_DAYRCPTVATV:
											dayReportItem.RcptVat = reader.ReadElementContentAsString();
											break;

										// Invoice total transaction
										case XMLDAT_DAYINVTOTV:
											dayReportItem.InvTot = reader.ReadElementContentAsString();
											break;

										// Invoice total VAT
										case XMLDAT_DAYINVVATV:
											dayReportItem.InvVat = reader.ReadElementContentAsString();
											break;

										// Receipt canceled total transaction
										case XMLDAT_DAYRCPTTOTCANC:
											dayReportItem.RcptTotCanc = reader.ReadElementContentAsString();
											break;

										// Number of pharmacy evaluations
										case XMLDAT_DAYNEVAL:
											dayReportItem.EvalNumber = reader.ReadElementContentAsInt();
											break;

										// Pharmacy total
										case XMLDAT_DAYPHTOT:
											dayReportItem.PhTot = reader.ReadElementContentAsString();
											break;

										// Number of closed receipts
										case XMLDAT_DAYNRCPTCLOS:
											dayReportItem.RcptClos = reader.ReadElementContentAsInt();
											break;

										// Number of canceled receipts
										case XMLDAT_DAYNRCPTCANC:
											dayReportItem.RcptCanc = reader.ReadElementContentAsInt();
											break;

										// Number of closed invoices
										case XMLDAT_DAYNINVCLOS:
											dayReportItem.InvClos = reader.ReadElementContentAsInt();
											break;

										// Non-fiscal VAT total
										case XMLDAT_GRNVATV:
											dayReportItem.Vat = reader.ReadElementContentAsString();
											break;

										// Non-fiscal transaction total
										case XMLDAT_GRNTOT:
											dayReportItem.Tot = reader.ReadElementContentAsString();
											break;
									}
								}
							}
							// Only the first day-report Action is used; later ones are not read.
							break;
						}
					}
					reader.Close();
				}
			}
			catch (Exception e)
			{
				// Adding entry in log system
				LogUtil.AddLogMessage(new LogMessage(LogArea.File, LogType.Error, string.Format(FILE_ERROR_FORMAT, fullFilePath, e.Message), LogTarget.Default));
				fileItem.CorruptedFile = true;
			}
			#endregion
			// May return null or a partly filled item when an exception came after creation.
			return dayReportItem;
		}

		/// <summary>
		/// Searches printout items contained in EJ-file.
		/// </summary>
		/// <param name="fileItem">The file item.</param>
		/// <returns></returns>
		public PrintItemList SearchPrintItems(FileItem fileItem)
		{
			// Unlike GetPrintItems, a failure here only logs and does not mark the file corrupted.
			PrintItemList printItemList = new PrintItemList();
			string fullFilePath = this.carrierFolderPath + "\\" + fileItem.FileName;

			try
			{
				if (File.Exists(fullFilePath))
				{
					// Loading of EJ-file using XmlDocument object
					XmlDocument xmlDocument = new XmlDocument();			
					xmlDocument.XmlResolver = null;
					// The whole file is loaded into memory so each Action's children can be walked
					// as nodes.
					xmlDocument.Load(fullFilePath);

					// Collects Action elements at any depth, in document order.
					XmlNodeList xmlNodes = xmlDocument.GetElementsByTagName(XMLDAT_ACTION);	

					foreach (XmlNode xmlNode in xmlNodes)
					{
						PrintItem printItem = new PrintItem();
						List<string> itmNameList = new List<string>();
						List<string> itmVatList = new List<string>();
						// A missing PrintoutName, BeginPosition, EndPosition or Canceled attribute
						// makes GetNamedItem return null and throws; the outer catch then stops
						// the search of this file.
						printItem.PrintoutName = xmlNode.Attributes.GetNamedItem(XMLDAT_PRINTOUTNAME).InnerText;
						printItem.BeginPosition = long.Parse(xmlNode.Attributes.GetNamedItem(XMLDAT_BEGINPOSITION).InnerText);
						printItem.EndPosition = long.Parse(xmlNode.Attributes.GetNamedItem(XMLDAT_ENDPOSITION).InnerText);
						printItem.Canceled = xmlNode.Attributes.GetNamedItem(XMLDAT_CANCELLED).InnerText;
						try
						{
							// The description is optional; a missing attribute is swallowed and
							// leaves the property unset.
							printItem.PrintoutDescription = xmlNode.Attributes.GetNamedItem(XMLDAT_PRINTOUTDESCRIPTION).InnerText;
						}
						catch { }

						string pODateCur = "";
						string pOTimeCur = "";

						// Skip canceled printouts when searching receipts
						if (!searchConfig.SearchByReceipts || printItem.Canceled != "Y")
						{
							// In canceled-receipt mode only "rcpt" printouts whose Canceled value
							// is not "N" go on.
							if (searchConfig.SearchByCanceledReceipts && (printItem.Canceled == "N" || printItem.PrintoutName != XMLDAT_RCPT))
							{
								continue;
							}

							// Search only in receipts
							if (searchConfig.SearchByReceipts && printItem.PrintoutName != XMLDAT_RCPT)
							{
								continue;
							}

							// Only direct children are examined; elements nested deeper are not
							// seen.
							foreach (XmlNode child in xmlNode.ChildNodes)
							{
								switch (child.Name)
								{
									case XMLDAT_ITMNAME: 
										string itemName = child.InnerText;
										// Drops the first and last character, so a 7-character
										// value keeps its middle 5; text shorter than two
										// characters throws and ends the search.
										itmNameList.Add(itemName.Substring(1, itemName.Length - 2));
										break;
									case XMLDAT_ITMVAT:
										itmVatList.Add(child.InnerText);
										break;
									case XMLDAT_DAYNRCPTCANC:
										// int.Parse throws on bad text, which also ends the search
										// of the file.
										printItem.DayNRcptCanc = int.Parse(child.InnerText);
										break;
									case XMLDAT_DAYNRCPTCLOS:
										printItem.DayNRcptClose = int.Parse(child.InnerText);
										break;
									case XMLDAT_DAYNPRINTOUTS:
										printItem.DayNPrintouts = int.Parse(child.InnerText);
										break;
									case XMLDAT_GRNNPRINTOUTS:
										printItem.GrnNPrintouts = int.Parse(child.InnerText);
										break;
									case XMLDAT_PODATE:
										pODateCur = child.InnerText;
										break;
									case XMLDAT_POTIME:
										pOTimeCur = child.InnerText;
										break;
								}
							}

							// "05.03.2012" splits to [05, 03, 2012] and "14:07:31" to [14, 07,
							// 31]; a missing po.date or po.time leaves a one-part array and
							// indexing throws.
							string[] dateTmp = pODateCur.Split('.');
							string[] timeTmp = pOTimeCur.Split(':');

							printItem.PrintDate = new DateTime(int.Parse(dateTmp[2]), int.Parse(dateTmp[1]), int.Parse(dateTmp[0]), int.Parse(timeTmp[0]), int.Parse(timeTmp[1]), int.Parse(timeTmp[2]));

							// Day, month and year reversed into "20120305", so plain string
							// comparison orders dates correctly.
							string dTmp = dateTmp[2] + dateTmp[1] + dateTmp[0];

							#region Verification of filter conditions

							if (searchConfig.SearchByPrintDateFrom)
							{
								// The bound is formatted the same way; a result above zero means
								// the printout is earlier than the From date. Time of day is
								// ignored, so the whole From day is included.
								if (string.Format("{0:0000}{1:00}{2:00}", searchConfig.FromPrintDate.Year, searchConfig.FromPrintDate.Month, searchConfig.FromPrintDate.Day).CompareTo(dTmp) > 0)
								{
									continue;
								}
							}

							if (searchConfig.SearchByPrintDateTo)
							{
								// A negative comparison means the printout falls after the To day;
								// printouts on that day are kept.
								if (string.Format("{0:0000}{1:00}{2:00}", searchConfig.ToPrintDate.Year, searchConfig.ToPrintDate.Month, searchConfig.ToPrintDate.Day).CompareTo(dTmp) < 0)
								{
									continue;
								}
							}

							if (searchConfig.SearchByName)
							{
								bool nameOk = false;
								foreach (string itmName in itmNameList)
								{
									// Substring match ignoring case; one matching item name is
									// enough.
									if (itmName.IndexOf(searchConfig.ItemName, StringComparison.InvariantCultureIgnoreCase) >= 0)
									{
										nameOk = true;
										break;
									}
								}
								if (!nameOk)
								{
									continue;
								}
							}

							if (searchConfig.SearchByVatRates)
							{
								bool vatOk = false;
								foreach (string itmVat in itmVatList)
								{
									// VAT values must equal an entry in the list exactly; one
									// match is enough.
									if (searchConfig.VatRates.IndexOf(itmVat) >= 0)
									{
										vatOk = true;
										break;
									}
								}
								if (!vatOk)
								{
									continue;
								}
							}

							// The number compared depends on the mode: closed-receipt count,
							// canceled-receipt count, or otherwise the sum of the fiscal and
							// non-fiscal daily printout counts, e.g. 3 + 12 = 15.
							if (searchConfig.SearchByPrintNumber)
							{
								int printNumber = 0;

								if (searchConfig.SearchByReceipts)
								{
									printNumber = printItem.DayNRcptClose;
								}
								else if (searchConfig.SearchByCanceledReceipts)
								{
									printNumber = printItem.DayNRcptCanc;
								}
								else
								{
									printNumber = printItem.GrnNPrintouts + printItem.DayNPrintouts;
								}

								// && binds tighter than ||, so a printout is skipped when a
								// receipt mode is on and it is not "rcpt", or when its number lies
								// outside the inclusive From..To range.
								if ((searchConfig.SearchByCanceledReceipts || searchConfig.SearchByReceipts) && printItem.PrintoutName != XMLDAT_RCPT ||
									(printNumber < searchConfig.FromPrintNumber || printNumber > searchConfig.ToPrintNumber))
								{
									continue;
								}
							}

							#endregion

							printItemList.Add(printItem);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Adding entry in log system
				LogUtil.AddLogMessage(new LogMessage(LogArea.File, LogType.Error, string.Format(FILE_ERROR_FORMAT, fullFilePath, e.Message), LogTarget.Default));
			}
			// Descriptions are attached to whatever passed the filters, including a partial list
			// after an exception.
			PrintDescription.AddDescription(printItemList);
			return printItemList;
		}
	}
}

/*
 * Reads "index.xml" from a carrier folder, whose FileItem elements describe each journal file.
 * GetFileItems turns every FileItem's attributes into a FileItem object and then, from the first
 * item only, sets static report flags on Carrier and picks the "rep.test" text in
 * PrintDescription. This shared static state outlives the call and is seen by every other user of
 * Carrier and PrintDescription. GetSerial streams the file and stops at the first serial attribute
 * it finds. GetIndexFileSha raises the static indexFileVerify flag only for the duration of the
 * base-class hash call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Text;
using System.Xml;

using EjViewer.Data;
using EjViewer.Text;
using EjViewer.LogTools;

namespace EjViewer.DataAccess
{
	class IndexFile : BaseFile
	{
		// Index file name
		public const string INDEX_FILE_NAME = "index.xml";
		public const string INDEX_FILEITEM = "FileItem";
		public const string INDEX_FILENAME = "FileName";
		public const string INDEX_BEGINDATE = "begin.date";
		public const string INDEX_BEGINTIME = "begin.time";
		public const string INDEX_VATRATES = "vat_rates";
		public const string INDEX_SERIAL = "serial";
		public const string INDEX_NIP = "nip";
		public const string INDEX_MODEL = "model";
		public const string INDEX_VERSION = "version";
		public const string INDEX_CURRENCY = "currency";
		public const string INDEX_DAYNUMBER = "daynumber";
		public const string INDEX_FISCALMODE = "fiscalmode";
		public const string INDEX_ENDDATE = "end.date";
		public const string INDEX_ENDTIME = "end.time";
		public const string INDEX_CODEPAGE = "codepage";
		public const string INDEX_DATASIGNEN = "data.sign-en";
		public const string INDEX_INDEXSIGNEN = "index.sign-en";
		public const string DAT_DATASIGN = "day.sign-en";

		public const string PHARMACY = "pharmacy";
		public const string INVOICE = "invoice";

		/// <summary>
		/// Static, so it is shared by every instance; GetIndexFileSha is the only code shown that
		/// sets it.
		/// </summary>
		public static bool indexFileVerify = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="IndexFile"/> class.
		/// </summary>
		/// <param name="carrierFolderPath">The carrier folder path.</param>
		public IndexFile(string carrierFolderPath)
			: base(carrierFolderPath)
		{	
		}

		/// <summary>
		/// Gets the list of the file items.
		/// </summary>
		/// <returns>List of the file items</returns>
		public FileItemList GetFileItems()
		{
			bool error;
			int convTemp;
			string fullFilePath = string.Format("{0}\\{1}", this.carrierFolderPath, INDEX_FILE_NAME);
			FileItemList fileItemList = new FileItemList();

			try
			{
				if (File.Exists(fullFilePath))
				{
					// XmlDocument is used to get file items under XML specification
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.XmlResolver = null;

					xmlDocument.Load(fullFilePath);

					XmlNodeList xmlNodes = xmlDocument.GetElementsByTagName(INDEX_FILEITEM);

					StringBuilder sbDate = new StringBuilder(TEXT_CAPACITY);
					StringBuilder sbTime = new StringBuilder(TEXT_CAPACITY);

					foreach (XmlNode xmlNode in xmlNodes)
					{
						error = false;
						FileItem fileItem = new FileItem();

						// Removing the file name leaves the folder path ending in a backslash.
						fileItem.CarrierPath = fullFilePath.Replace(INDEX_FILE_NAME, "");
						// All three verification results start as Unknown; they are not decided by
						// this reader.
						fileItem.VerifiedXMLFile = fileItem.VerifiedPerSpecimen = fileItem.VerifiedPerModel = VerifiedStatus.Unknown;

						// The builders are reused for every node and emptied here; sbDate collects
						// the begin timestamp and sbTime the end timestamp.
						sbDate.Length = 0;
						sbTime.Length = 0;
						foreach (XmlAttribute xmlAttribute in xmlNode.Attributes)
						{
							switch (xmlAttribute.Name)
							{
								case INDEX_FILENAME:
									fileItem.FileName = xmlAttribute.Value;
									break;
								case INDEX_BEGINDATE:
									sbDate.Append(xmlAttribute.Value + " ");
									break;
								case INDEX_BEGINTIME:
									sbDate.Append(xmlAttribute.Value);
									break;
								case INDEX_VATRATES:
									fileItem.VatRates = xmlAttribute.Value;
									break;
								case INDEX_SERIAL:
									fileItem.Serial = xmlAttribute.Value;
									break;
								case INDEX_NIP:
									fileItem.Nip = xmlAttribute.Value;
									break;
								case INDEX_MODEL:
									fileItem.Model = xmlAttribute.Value;
									break;
								case INDEX_VERSION:
									fileItem.Version = xmlAttribute.Value;
									break;
								case INDEX_CURRENCY:
									fileItem.Currency = xmlAttribute.Value;
									break;
								case INDEX_DAYNUMBER:
									// A day number that is not an int drops the whole FileItem.
									if (int.TryParse(xmlAttribute.Value, out convTemp))
										fileItem.DayNumber = convTemp;
									else
										error = true;
									break;
								case INDEX_FISCALMODE:
									fileItem.Fiscalmode = xmlAttribute.Value;
									break;
								case INDEX_ENDDATE:
									sbTime.Append(xmlAttribute.Value + " ");
									break;
								case INDEX_ENDTIME:
									sbTime.Append(xmlAttribute.Value);
									break;
								case INDEX_CODEPAGE:
									fileItem.Codepage = xmlAttribute.Value;
									break;
								case INDEX_DATASIGNEN:
									fileItem.DataSign = xmlAttribute.Value;
									break;
								case INDEX_INDEXSIGNEN:
									fileItem.IndexSign = xmlAttribute.Value;
									break;

								case DAT_DATASIGN:
									fileItem.DatFileSign = xmlAttribute.Value;
									break;
								case PHARMACY:
									// Only the exact text "true" gives true; the mere presence of
									// either this attribute or "invoice" sets MeraPlus.
									fileItem.Pharmacy = xmlAttribute.Value == "true" ? true : false;
									fileItem.MeraPlus = true;
									break;
								case INVOICE:
									fileItem.Invoice = xmlAttribute.Value == "true" ? true : false;
									fileItem.MeraPlus = true;
									break;
							}
						}
						if (!error)
						{
							DateTime dTmp = new DateTime();
							// Dates that do not match "dd.MM.yyyy HH:mm:ss" leave the default
							// value, but the item is still added.
							if (DateTime.TryParseExact(sbDate.ToString(), "dd.MM.yyyy HH:mm:ss", CultureInfo.CurrentCulture, DateTimeStyles.None, out dTmp))
								fileItem.BeginDate = dTmp;
							if (DateTime.TryParseExact(sbTime.ToString(), "dd.MM.yyyy HH:mm:ss", CultureInfo.CurrentCulture, DateTimeStyles.None, out dTmp))
								fileItem.EndDate = dTmp;
							fileItemList.Add(fileItem);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Adding entry in log system
				LogUtil.AddLogMessage(new LogMessage(LogArea.File, LogType.Error, string.Format(FILE_ERROR_FORMAT, fullFilePath, e.Message), LogTarget.Default));
			}
			if (fileItemList.Count > 0)
			{
				// The flags are cleared before being set from the first item only; when the list
				// is empty this block is skipped and the previous values remain.
				Carrier.extendedReport = Carrier.extendedReportMeraPlus = Carrier.printReportPeriod = Carrier.extendedReportFormatDF5e = false;
				// Extended reports are used when a day signature exists and differs from the data
				// signature.
				if (!string.IsNullOrEmpty(fileItemList[0].DatFileSign) && fileItemList[0].DatFileSign != fileItemList[0].DataSign)
				{
					Carrier.extendedReport = true;
				}
				if (fileItemList[0].MeraPlus)
				{
					Carrier.extendedReportMeraPlus = true;
					Carrier.printReportPeriod = true;
				}
				// Version is never null here: a missing version attribute leaves FileItem's empty
				// string.
				if (Carrier.extendedReport && fileItemList[0].Version.IndexOf("MC01") >= 0)
				{
					// Set only when extended reports are on and the version contains "MC01".
					Carrier.extendedReportFormatDF5e = true;
				}
				// Versions starting with "MT" or "ME02" turn on period printing even without
				// MeraPlus.
				if (fileItemList[0].Version.StartsWith("MT") || fileItemList[0].Version.StartsWith("ME02"))
				{
					Carrier.printReportPeriod = true;
				}
				if (Carrier.extendedReport)
				{
					// The shared dictionary entry for "rep.test" follows the extended-report flag,
					// so later lookups see the text chosen here.
					PrintDescription.printDictionary["rep.test"] = Texts.TEXT_SUMA_KONTORLNA_PROGRAMU;
				}
				else
				{
					PrintDescription.printDictionary["rep.test"] = Texts.TEXT_WERYFIKACJA_PROGRAMU;
				}
			}
			return fileItemList;
		}

		/// <summary>
		/// Gets the serial number.
		/// </summary>
		/// <returns>Serial number</returns>
		public string GetSerial()
		{
			// Empty when the file is missing, no serial is found, or reading fails.
			string result = string.Empty;
			string fullFilePath = string.Format("{0}\\{1}", this.carrierFolderPath, INDEX_FILE_NAME);

			try
			{
				if (File.Exists(fullFilePath))
				{
					XmlTextReader reader = new XmlTextReader(new StreamReader(fullFilePath));
					reader.XmlResolver = null;
					reader.WhitespaceHandling = WhitespaceHandling.None;

					while (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element && reader.Name == INDEX_FILEITEM)
						{
							// Walks the current FileItem's attributes; this break leaves only the
							// attribute loop.
							while (reader.MoveToNextAttribute())
							{
								if (reader.Name == INDEX_SERIAL)
								{
									result = reader.Value;
									break;
								}
							}
							// A FileItem with no serial or an empty one does not stop the scan;
							// the next FileItem is tried.
							if (!string.IsNullOrEmpty(result))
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
			}
			return result;
		}

		/// <summary>
		/// The static flag is raised before hashing "index.xml" and lowered afterwards, so anything
		/// that reads it during GetFileSha sees true.
		/// </summary>
		public string GetIndexFileSha()
		{
			indexFileVerify = true;
			string s = GetFileSha(IndexFile.INDEX_FILE_NAME);
			indexFileVerify = false;
			return s;
		}
	}
}

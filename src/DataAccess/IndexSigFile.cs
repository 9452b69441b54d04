using System;
using System.IO;

using EjViewer.LogTools;

namespace EjViewer.DataAccess
{
	/// <summary>
	/// Reads index.sig, the signature of the carrier's index file.
	/// </summary>
	class IndexSigFile : BaseFile
	{
		// Index signature file name
		public const string INDEX_SIG_FILE_NAME = "index.sig";

		/// <summary>
		/// Initializes a new instance of the <see cref="IndexSigFile"/> class.
		/// </summary>
		/// <param name="carrierFolderPath">The carrier folder path.</param>
		public IndexSigFile(string carrierFolderPath)
			: base(carrierFolderPath)
		{
		}

		/// <summary>
		/// Gets the index signature.
		/// </summary>
		/// <returns>Index signature</returns>
		public string GetIndexSignature()
		{
			string indexSignature = string.Empty;
			string fullFilePath = string.Format("{0}\\{1}", this.carrierFolderPath, INDEX_SIG_FILE_NAME);

			try
			{
				if (File.Exists(fullFilePath))
				{
					using (TextReader reader = new StreamReader(fullFilePath))
					{
						indexSignature = reader.ReadLine();
					}
				}
			}
			catch (Exception e)
			{
				// Adding entry in log system
				LogUtil.AddLogMessage(new LogMessage(LogArea.File, LogType.Error, string.Format(FILE_ERROR_FORMAT, fullFilePath, e.Message), LogTarget.Default));
			}
			return indexSignature;
		}
	}
}

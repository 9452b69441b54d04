using System;
using System.Collections.Generic;

namespace EjViewer.DataAccess
{
	/// <summary>
	/// Search filters for IndexDatFile.SearchPrintItems. Each criterion applies only when its
	/// SearchBy flag is set; the value properties are read only in that case.
	/// </summary>
	public class SearchConfig
	{
		bool searchByReceipts;
		bool searchByCanceledReceipts;
		bool searchByPrintNumber;
		int fromPrintNumber;
		int toPrintNumber;
		bool searchByPrintDateFrom;
		DateTime fromPrintDate;
		bool searchByPrintDateTo;
		DateTime toPrintDate;
		bool searchByVatRates;
		/// <summary>
		/// Starts empty, never null, so rate matching needs no null check unless a caller assigns
		/// null.
		/// </summary>
		List<String> vatRates = new List<string>();
		bool searchByName;
		string itemName;

		/// <summary>
		/// Gets or sets the flag of searching by receipts.
		/// </summary>
		/// <value>Flag to search receipts.</value>
		public bool SearchByReceipts
		{
			get { return this.searchByReceipts; }
			set { this.searchByReceipts = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether [search by canceled receipts].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [search by canceled receipts]; otherwise, <c>false</c>.
		/// </value>
		public bool SearchByCanceledReceipts
		{
			get { return this.searchByCanceledReceipts; }
			set { this.searchByCanceledReceipts = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether [search by print number].
		/// </summary>
		/// <value><c>true</c> if [search by print number]; otherwise, <c>false</c>.</value>
		public bool SearchByPrintNumber
		{
			get { return this.searchByPrintNumber; }
			set { this.searchByPrintNumber = value; }
		}

		/// <summary>
		/// Gets or sets from print number.
		/// </summary>
		/// <value>From print number.</value>
		public int FromPrintNumber
		{
			get { return this.fromPrintNumber; }
			set { this.fromPrintNumber = value; }
		}

		/// <summary>
		/// Gets or sets to print number.
		/// </summary>
		/// <value>To print number.</value>
		public int ToPrintNumber
		{
			get { return this.toPrintNumber; }
			set { this.toPrintNumber = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether [search by print date from].
		/// </summary>
		/// <value><c>true</c> if [search by print date from]; otherwise, <c>false</c>.</value>
		public bool SearchByPrintDateFrom
		{
			get { return this.searchByPrintDateFrom; }
			set { this.searchByPrintDateFrom = value; }
		}

		/// <summary>
		/// Gets or sets from print date.
		/// </summary>
		/// <value>From print date.</value>
		public DateTime FromPrintDate
		{
			get { return this.fromPrintDate; }
			set { this.fromPrintDate = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether [search by print date to].
		/// </summary>
		/// <value><c>true</c> if [search by print date to]; otherwise, <c>false</c>.</value>
		public bool SearchByPrintDateTo
		{
			get { return this.searchByPrintDateTo; }
			set { this.searchByPrintDateTo = value; }
		}

		/// <summary>
		/// Gets or sets to print date.
		/// </summary>
		/// <value>To print date.</value>
		public DateTime ToPrintDate
		{
			get { return this.toPrintDate; }
			set { this.toPrintDate = value; }
		}

		/// <summary>
		/// When set, a printout matches if any of its items has a rate present in VatRates.
		/// </summary>
		public bool SearchByVatRates
		{
			get { return this.searchByVatRates; }
			set { this.searchByVatRates = value; }
		}

		/// <summary>
		/// Entries are compared by exact text with the item rate values from the file.
		/// </summary>
		public List<String> VatRates
		{
			get { return this.vatRates; }
			set { this.vatRates = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether [search by name].
		/// </summary>
		/// <value><c>true</c> if [search by name]; otherwise, <c>false</c>.</value>
		public bool SearchByName
		{
			get { return this.searchByName; }
			set { this.searchByName = value; }
		}

		/// <summary>
		/// Gets or sets the name of the item.
		/// </summary>
		/// <value>The name of the item.</value>
		public string ItemName
		{
			get { return this.itemName; }
			set { this.itemName = value; }
		}

		public SearchConfig()
		{
		}
	}
}

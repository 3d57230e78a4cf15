// Replacement for the FastExcel NuGet package, which is not served here: only the members that
// NetControlPlus calls, written from those calls. ClosedXML does the reading and writing of .xlsx.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClosedXML.Excel;

namespace FastExcel {
	public class FastExcel : IDisposable {
		private XLWorkbook Workbook;

		public FastExcel(FileInfo file, bool readOnly) {
			Workbook = new XLWorkbook(file.FullName);
		}

		/// <summary>
		/// The output file is made as a copy of the template, and writes go to it.
		/// </summary>
		public FastExcel(FileInfo template, FileInfo output) {
			template.CopyTo(output.FullName, true);
			Workbook = new XLWorkbook(output.FullName);
		}

		/// <summary>
		/// Every row up to the last used one is read. A row with no cells has Cells null; otherwise
		/// cell x is column x of the sheet's used range, an empty cell being null.
		/// </summary>
		public Worksheet Read(int sheetNumber) {
			IXLWorksheet ws = Workbook.Worksheet(sheetNumber);
			Worksheet sheet = new Worksheet();
			IXLRange used = ws.RangeUsed();
			int columns = used == null ? 0 : used.RangeAddress.LastAddress.ColumnNumber;
			int rows = used == null ? 0 : used.RangeAddress.LastAddress.RowNumber;
			for (int r = 1; r <= rows; r++) {
				IXLRow row = ws.Row(r);
				sheet.Rows.Add(new Row() {
					Cells = row.IsEmpty() ? null : Enumerable.Range(1, columns)
							.Select(c => row.Cell(c).IsEmpty() ? null : new Cell() { Value = row.Cell(c).GetFormattedString() })
							.ToList()
				});
			}
			return sheet;
		}

		public void Write(Worksheet worksheet, string sheetName) {
			Update(worksheet, sheetName);
		}

		/// <summary>
		/// Writes the rows, as text, over the named sheet from its first row and saves the file.
		/// </summary>
		public void Update(Worksheet worksheet, string sheetName) {
			IXLWorksheet ws = Workbook.Worksheet(sheetName);
			for (int r = 0; r < worksheet.Rows.Count; r++) {
				List<Cell> cells = worksheet.Rows[r].Cells.ToList();
				for (int c = 0; c < cells.Count; c++)
					ws.Cell(r + 1, c + 1).SetValue(cells[c] == null || cells[c].Value == null ? "" : cells[c].Value.ToString());
			}
			Workbook.Save();
		}

		public void Dispose() {
			Workbook.Dispose();
		}
	}

	public class Worksheet {
		public List<Row> Rows = new List<Row>();

		public void AddRow(params object[] cellValues) {
			Rows.Add(new Row() { Cells = cellValues.Select(v => new Cell() { Value = v }).ToList() });
		}
	}

	public class Row {
		public IEnumerable<Cell> Cells;
	}

	public class Cell {
		public object Value;
	}
}

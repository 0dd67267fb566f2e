/*
 * Declares read access to tabular data loaded through ReadFile from an optional stream, with cells
 * addressed by field index or name plus a row index and read as text, date, integer or double.
 */
using System;
using System.IO;

namespace WELRODOR.Utils {

	public interface ITableReader {
		void			ReadFile(Stream stream = null);

		int				FieldCount { get; }
		int				RowCount { get; }
		int				GetRowFieldCount(int rowIndex);

		string			GetStringValue(int fieldIndex, int row);
		string			GetStringValue(string fieldName, int row);
		string			GetFieldName(int index);
		int				GetFieldIndex(string fieldName);

		DateTime		GetDateValue(string fieldName, int row);
		int				GetIntValue(string fieldName, int row);
		double			GetDoubleValue(string fieldName, int row);
	}
}

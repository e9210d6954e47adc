/*
 * Removes repeated combinations of chosen columns from a DataTable and returns a new table holding
 * only those columns. SelectDistinct sorts the source rows by the fields, then walks them and
 * keeps a row only when its values differ from the last row it kept. Because each row is compared
 * only with the last kept row, it is the sort that puts every duplicate next to its equal.
 */
using System;
using System.Data;
using System.Linq;

namespace MESClassLibrary.DAL
{
    public static class DataTableExtend
    {
        /// <summary>
        /// 按指定的字段将表进行去重（重复记录指的是：当前行的字段值都与前一行相同）
        /// </summary>
        /// <param name="SourceTable">原始表</param>
        /// <param name="FieldNames">去重复的字段名称，如果为空或长度等于0则引发异常</param>
        /// <returns>返回去重复后的新的表</returns>
        public static DataTable SelectDistinct(DataTable SourceTable, params string[] FieldNames)
        {
            // An empty field list throws at once; a field name missing from SourceTable leaves
            // Columns[fieldName] null, so reading its DataType throws.
            if (FieldNames == null || FieldNames.Length == 0)
                throw new ArgumentNullException("FieldNames");

            object[] lastValues;
            DataTable newTable;
            DataRow[] orderedRows;

            lastValues = new object[FieldNames.Length];
            newTable = new DataTable();

            foreach (string fieldName in FieldNames)
                newTable.Columns.Add(fieldName, SourceTable.Columns[fieldName].DataType);

            // An empty filter keeps all rows, and the sort string lists the fields in order, for
            // example "A,B", which puts equal combinations next to each other.
            orderedRows = SourceTable.Select("", string.Join(",", FieldNames));

            foreach (DataRow row in orderedRows)
            {
                if (!fieldValuesAreEqual(lastValues, row, FieldNames))
                {
                    newTable.Rows.Add(createRowClone(row, newTable.NewRow(), FieldNames));

                    setLastValues(lastValues, row, FieldNames);
                }
            }

            return newTable;
        }

        private static bool fieldValuesAreEqual(object[] lastValues, DataRow currentRow, string[] fieldNames)
        {
            bool areEqual = true;
            for (int ndx = 0; ndx < fieldNames.Length; ++ndx)
            {
                // lastValues starts as all null, so the first row is always kept. Values are
                // compared as text, so DBNull and an empty string count as equal.
                if (lastValues[ndx] == null || lastValues[ndx].ToString() != (currentRow[fieldNames[ndx]].ToString()))
                {
                    areEqual = false;
                    break;
                }
            }
            return areEqual;
        }

        private static DataRow createRowClone(DataRow sourceRow, DataRow newRow, string[] fieldNames)
        {
            foreach (string fieldName in fieldNames)
                newRow[fieldName] = sourceRow[fieldName];
            return newRow;
        }

        private static void setLastValues(object[] lastValues, DataRow sourceRow, string[] fieldNames)
        {
            for (int ndx = 0; ndx < fieldNames.Length; ++ndx) lastValues[ndx] = sourceRow[fieldNames[ndx]];
        }
    }
}

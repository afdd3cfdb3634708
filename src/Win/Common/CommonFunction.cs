/*
 * Shared helpers. Security asks the server, through Sys_Security, whether the current operator may
 * use a menu number, and shows the server's message when refused. GetStyles returns the style rows
 * of one code from Styles.xml, which is read once and then served from a static cache.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace ZENLEREX.Win.Common
{
	/// <summary>
	/// 公用函数
	/// </summary>
	public class CommonFunction
	{
		private static DataTable StylesTable;

		/// <summary>
		/// 当前操作员是否有此权限，无权限时提示并返回 false
		/// </summary>
		public static bool Security(string MenuNo)
		{
			DataTable SecurityTable = new DataTable("SecurityTable");
			SecurityTable.Columns.Add("UserCode");
			SecurityTable.Columns.Add("MenuNo");
			SecurityTable.Rows.Add(new object[] { StaticVariable.OperationUserCode, MenuNo });
			DataSet OutDataSet;
			// The request is a single row pairing StaticVariable.OperationUserCode with the menu
			// number, so OperationUserCode must be set first.
			if (new AccessDataSet().Execute("Sys_Security", new DataTable[] { SecurityTable }, out OutDataSet))
			{
				return true;
			}
			MessageWindow.Show(AccessDataSet.ExceptionMessage(OutDataSet), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

		/// <summary>
		/// 取得样式的字段定义（Styles.xml，与程序同目录）
		/// </summary>
		public static DataRow[] GetStyles(string StylesCode)
		{
			// Styles.xml is read on the first call only, so later edits to the file are not seen
			// until the program restarts.
			if (StylesTable == null)
			{
				DataSet Styles = new DataSet();
				Styles.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Styles.xml"));
				StylesTable = Styles.Tables["Style"];
			}
			// The match is exact and case-sensitive. A code with no rows gives an empty array, and
			// callers then build no inputs and show no grid columns.
			return Array.FindAll(StylesTable.Select(), delegate(DataRow Row) { return Row["StylesCode"].ToString() == StylesCode; });
		}
	}
}

/*
 * Joins each Name/Value row of the named table into one title line, with four spaces between
 * entries and the trailing spaces trimmed.
 */
using System.Data;
using System.Windows.Forms;

namespace ZENLEREX.Win.Frm
{
	/// <summary>
	/// 窗体公用处理
	/// </summary>
	public class CommonProcess
	{
		/// <summary>
		/// 在标题栏显示表中各条件及其值
		/// </summary>
		public void BrowseRowData(Control TitleBar, string TableName, DataSet Data)
		{
			string Text = "";
			foreach (DataRow Row in Data.Tables[TableName].Rows)
			{
				Text += Row["Name"] + "：" + Row["Value"] + "    ";
			}
			TitleBar.Text = Text.Trim();
		}
	}
}

/*
 * Binds a DataTable and shows only the columns whose name matches a style Name of the given code,
 * titled with that style's Caption; all other columns are hidden.
 */
using System.Collections.Generic;
using System.Data;
using ZENLEREX.Win.Common;

namespace ZENLEREX.Win.UserControl.GridQuery
{
	/// <summary>
	/// 列表网格：按样式显示列标题，样式以外的列隐藏
	/// </summary>
	public class GridQuery : C1.Win.C1FlexGrid.C1FlexGrid
	{
		public void BindData(DataTable Table, string StylesCode)
		{
			DataSource = Table;
			Dictionary<string, string> Captions = new Dictionary<string, string>();
			foreach (DataRow Style in CommonFunction.GetStyles(StylesCode))
			{
				// If two style rows share a Name, the later row's caption wins.
				Captions[Style["Name"].ToString()] = Style["Caption"].ToString();
			}
			foreach (DataColumn Column in Table.Columns)
			{
				bool Shown = Captions.ContainsKey(Column.ColumnName);
				// Looks up a grid column for every table column, so the grid must already hold the
				// columns created by the binding above.
				Cols[Column.ColumnName].Visible = Shown;
				if (Shown)
					Cols[Column.ColumnName].Caption = Captions[Column.ColumnName];
			}
		}
	}
}

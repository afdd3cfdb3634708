/*
 * List form: a GridQuery fills the area below a title label and the toolbar. QueryOperation sends
 * every table of QueryCondition under ServerQueryOperationObjectCode. It keeps the result table
 * named QueryReturnTableName and binds it to the grid with the captions of
 * InputControlsStylesCode. UpdateBrowseRowQueryCondition turns the grid's current row into a
 * one-row Name/Value condition, the shape a bill form's key lookup expects.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl.GridQuery;

namespace ZENLEREX.Win.Frm
{
	/// <summary>
	/// 列表窗体：按查询条件向应用服务器查询并在网格中显示
	/// </summary>
	public class FrmList : FrmBase
	{
		protected GridQuery gridQuery1 = new GridQuery();
		protected Label TitleBar = new Label();
		protected DataTable BrowseRowQueryCondition = new DataTable("QueryCondition");

		public FrmList()
		{
			gridQuery1.Dock = DockStyle.Fill;
			TitleBar.Dock = DockStyle.Top;
			TitleBar.Height = 24;
			TitleBar.TextAlign = ContentAlignment.MiddleLeft;
			BrowseRowQueryCondition.Columns.Add("Name");
			BrowseRowQueryCondition.Columns.Add("Value");
			// Docking runs in reverse collection order, so the toolbar takes the top edge first,
			// the title label sits below it, and the grid fills the rest.
			Controls.AddRange(new Control[] { gridQuery1, TitleBar, toolBarBase });
			// Defaults to true. Callers that want a load query on every showing must reset it.
			ShowFormQuery = true;
		}

		/// <summary>浏览单据时作为条件的列</summary>
		public string BrowseQueryConditionColmnsCode { get; set; }
		/// <summary>网格样式</summary>
		public string InputControlsStylesCode { get; set; }
		/// <summary>服务器返回结果的表名</summary>
		public string QueryReturnTableName { get; set; }
		/// <summary>服务器查询操作</summary>
		public string ServerQueryOperationObjectCode { get; set; }
		/// <summary>查询条件</summary>
		public DataSet QueryCondition { get; set; }
		/// <summary>最近一次查询的结果</summary>
		public DataTable QueryReturnTable { get; set; }
		/// <summary>为真时，窗体装载时的查询只执行一次</summary>
		public bool ShowFormQuery { get; set; }

		/// <summary>
		/// 以当前查询条件查询，结果显示在网格中；失败时提示服务器的信息
		/// </summary>
		public void QueryOperation()
		{
			DataSet OutDataSet;
			// QueryCondition must be set. On failure, QueryReturnTable and the grid keep the
			// previous result.
			if (new AccessDataSet().Execute(ServerQueryOperationObjectCode, QueryCondition.Tables, out OutDataSet))
			{
				QueryReturnTable = OutDataSet.Tables[QueryReturnTableName];
				gridQuery1.BindData(QueryReturnTable, InputControlsStylesCode);
			}
			else
				MessageWindow.Show(AccessDataSet.ExceptionMessage(OutDataSet), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// 以网格当前行的条件列更新浏览条件
		/// </summary>
		public void UpdateBrowseRowQueryCondition()
		{
			// Clearing first leaves exactly one row: the condition column's name and the current
			// row's trimmed value in that column.
			BrowseRowQueryCondition.Rows.Clear();
			BrowseRowQueryCondition.Rows.Add(new object[] { BrowseQueryConditionColmnsCode, gridQuery1[gridQuery1.Row, BrowseQueryConditionColmnsCode].ToString().Trim() });
		}
	}
}

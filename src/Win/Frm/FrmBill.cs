/*
 * Bill form. InputTextPanel holds one input per style row, and OperationState (0 add, 1 edit, 2
 * browse) decides which inputs are read-only. The current bill is named by the QueryCondition row
 * whose Name equals QueryConditionObjectCode. The paging methods only rewrite that row's Value
 * from QueryData's default view, so a caller must then query and call BillBrowseData to show the
 * bill. Query, save, delete and check each wrap AccessDataSet.Execute with the object code the
 * caller passes. GetBillIdCode asks the server for a new id and code.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl.InputText;

namespace ZENLEREX.Win.Frm
{
	/// <summary>
	/// 单据窗体：按样式建立输入控件，经应用服务器查询、保存、删除与审核单据，
	/// 并在列表的查询结果（QueryData）中移动
	/// </summary>
	public class FrmBill : FrmBase
	{
		private InputTextPanel InputPanel = new InputTextPanel();
		private string _InputTextStylesCode;
		/// <summary>
		/// The form starts in browse state, so every input is read-only until a caller sets
		/// OperationState to 0 or 1.
		/// </summary>
		private int _OperationState = 2;

		public FrmBill()
		{
			InputPanel.Dock = DockStyle.Fill;
			InputPanel.Padding = new Padding(10);
			Controls.AddRange(new Control[] { InputPanel, toolBarBase });
		}

		public string BillCodeObjectCode { get; set; }
		public string BillIdNumberCode { get; set; }
		public string BillIDObjectCode { get; set; }
		public string CheckObjectCode { get; set; }
		public string GetKyYearPeriodDateObjectCode { get; set; }
		/// <summary>单据主键，QueryCondition 中以此为名的条件指明当前单据</summary>
		public string QueryConditionObjectCode { get; set; }
		public string ServerAbandonCheckOperationObjectCode { get; set; }
		public string ServerCheckOperationObjectCode { get; set; }
		public string ServerDelOperationObjectCode { get; set; }
		public string ServerInsertOperationObjectCode { get; set; }
		public string ServerQueryOperationObjectCode { get; set; }
		public string ServerUpdateOperationObjectCode { get; set; }
		/// <summary>以复制当前单据的方式打开</summary>
		public bool Copy { get; set; }
		/// <summary>当前单据的条件（Name、Value）</summary>
		public DataTable QueryCondition { get; set; }
		/// <summary>可浏览的单据（列表的查询结果）</summary>
		public DataTable QueryData { get; set; }

		public event EventHandler OperationStateChange;

		/// <summary>
		/// 输入控件的样式，设定时建立输入控件
		/// </summary>
		public string InputTextStylesCode
		{
			get { return _InputTextStylesCode; }
			set
			{
				_InputTextStylesCode = value;
				// Build replaces all inputs and their text. Read-only is applied again because the
				// new text boxes start editable.
				InputPanel.Build(value);
				SetInputReadOnly();
			}
		}

		/// <summary>
		/// 单据状态：0 新增，1 修改，2 浏览
		/// </summary>
		public int OperationState
		{
			get { return _OperationState; }
			set
			{
				_OperationState = value;
				// Only the add state clears the inputs, so switching to edit keeps the bill on
				// screen. The event fires on every set, even when the value does not change.
				if (value == 0)
					BillInputControlResume();
				SetInputReadOnly();
				if (OperationStateChange != null)
					OperationStateChange(this, EventArgs.Empty);
			}
		}

		private void SetInputReadOnly()
		{
			foreach (InputText Input in InputPanel.Controls)
			{
				// In browse state every input is read-only. Otherwise an input is writable only
				// when its style's Editable is "1". For example, Editable "0" stays read-only in
				// state 1.
				Input.ReadOnly = OperationState == 2 || !Input.Editable;
			}
		}

		public Control FindControl(string Name)
		{
			// The ControlCollection string indexer returns null when no input has that name.
			return InputPanel.Controls[Name];
		}

		/// <summary>
		/// 以服务器返回的首行填写输入控件
		/// </summary>
		public void BillBrowseData(DataSet Data)
		{
			// The inputs are cleared first, so an empty result leaves them blank instead of
			// keeping the previous bill's text.
			BillInputControlResume();
			if (Data.Tables[0].Rows.Count == 0)
				return;
			DataRow Row = Data.Tables[0].Rows[0];
			foreach (InputText Input in InputPanel.Controls)
			{
				// Only the first row of the first table is used. Columns without a matching input
				// are ignored, and inputs without a column stay empty.
				if (Row.Table.Columns.Contains(Input.Name))
					Input.Text = Row[Input.Name].ToString();
			}
		}

		public void BillInputControlResume()
		{
			InputPanel.Resume();
		}

		/// <summary>
		/// 检查各输入的必填与数据类型，不合格时提示并返回 false
		/// </summary>
		public bool BillDataValidity()
		{
			return InputPanel.DataValidity();
		}

		/// <summary>
		/// 单据数据：BillData 表，一行，各输入控件一列
		/// </summary>
		public DataSet GetBillData
		{
			get
			{
				DataTable BillData = new DataTable("BillData");
				DataRow Row = BillData.NewRow();
				foreach (InputText Input in InputPanel.Controls)
				{
					// Each input adds one column named after the control. Two inputs with the same
					// name would make Columns.Add throw.
					BillData.Columns.Add(Input.Name);
					Row[Input.Name] = Input.Text.Trim();
				}
				BillData.Rows.Add(Row);
				DataSet Data = new DataSet();
				Data.Tables.Add(BillData);
				return Data;
			}
		}

		public bool QueryOperation(string ObjectCode, out DataSet Result)
		{
			// Only the QueryCondition table is sent, and it is copied, so its key row is the whole
			// request.
			return new AccessDataSet().Execute(ObjectCode, new DataTable[] { QueryCondition }, out Result);
		}

		public bool SaveOperation(string ObjectCode, DataSet Source, out DataSet Result)
		{
			return new AccessDataSet().Execute(ObjectCode, Source.Tables, out Result);
		}

		public bool DeleteOperation(string ObjectCode, out DataSet Result)
		{
			// Deleting sends exactly the same request as a query, QueryCondition alone, under the
			// delete object code.
			return QueryOperation(ObjectCode, out Result);
		}

		public bool CheckOperation(string ObjectCode, DataTable Source, out DataSet Result)
		{
			return new AccessDataSet().Execute(ObjectCode, new DataTable[] { Source }, out Result);
		}

		/// <summary>
		/// 定位首张：QueryData 有单据时为真
		/// </summary>
		public bool HeadPage()
		{
			// Returns false when QueryData is null or empty, or when QueryCondition has no key
			// row.
			return MoveTo(0);
		}

		/// <summary>
		/// 定位上张：已是首张时为假
		/// </summary>
		public bool TopPage()
		{
			// CurrentIndex gives -1 when the current bill is not in the view. TopPage then tries
			// -2 and fails, while DownPage tries 0 and moves to the first bill.
			return MoveTo(CurrentIndex() - 1);
		}

		/// <summary>
		/// 定位下张：已是末张时为假
		/// </summary>
		public bool DownPage()
		{
			return MoveTo(CurrentIndex() + 1);
		}

		public bool EndPage()
		{
			// An empty view gives index -1, which MoveTo refuses.
			return QueryData != null && MoveTo(QueryData.DefaultView.Count - 1);
		}

		private DataRow KeyCondition()
		{
			// QueryCondition must be set before paging. The first row with the key name is used,
			// and null means no key.
			foreach (DataRow Row in QueryCondition.Rows)
			{
				if (Row["Name"].ToString() == QueryConditionObjectCode)
					return Row;
			}
			return null;
		}

		private int CurrentIndex()
		{
			DataRow Key = KeyCondition();
			for (int i = 0; QueryData != null && Key != null && i < QueryData.DefaultView.Count; i++)
			{
				// The grid value is trimmed before the comparison. MoveTo also stores trimmed
				// values, so after paging the key always matches. For example, with view A, B, C
				// and key B the result is 1, and DownPage then sets the key to C.
				if (QueryData.DefaultView[i][QueryConditionObjectCode].ToString().Trim() == Key["Value"].ToString())
					return i;
			}
			return -1;
		}

		private bool MoveTo(int Index)
		{
			DataRow Key = KeyCondition();
			// An out-of-range index returns false and leaves the key as it was.
			if (QueryData == null || Key == null || Index < 0 || Index >= QueryData.DefaultView.Count)
				return false;
			Key["Value"] = QueryData.DefaultView[Index][QueryConditionObjectCode].ToString().Trim();
			return true;
		}

		/// <summary>
		/// 向服务器取得新单据的 ID 与编号；失败时提示服务器的信息。
		/// OtherCode 与 Reserve 由调用者传入，服务器不用
		/// </summary>
		public bool GetBillIdCode(string BillIdNumber, string BillDate, string OtherCode, bool Reserve, out string BillId, out string BillCode)
		{
			DataTable Request = new DataTable("BillIdCode");
			Request.Columns.Add("BillIdNumber");
			Request.Columns.Add("BillDate");
			Request.Rows.Add(new object[] { BillIdNumber, BillDate });
			DataSet Result;
			// The outputs are emptied first, so a failed call returns empty strings.
			BillId = BillCode = "";
			if (!new AccessDataSet().Execute("Sys_GetBillIdCode", new DataTable[] { Request }, out Result))
			{
				MessageWindow.Show(AccessDataSet.ExceptionMessage(Result), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			// Reads the first row of the first result table.
			BillId = Result.Tables[0].Rows[0]["BillId"].ToString();
			BillCode = Result.Tables[0].Rows[0]["BillCode"].ToString();
			return true;
		}
	}
}

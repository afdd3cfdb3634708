/*
 * Query condition dialog. Setting InputControlsStylesCode builds one input per style row.
 * CreateQueryConditionString validates the inputs and turns each non-blank one into a row holding
 * its name, trimmed value, and the style's FieldName, DataType and QueryConnectionType. This class
 * only places the two buttons and makes OK the AcceptButton, so Enter clicks it. It attaches no
 * click handlers.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZENLEREX.Win.UserControl.InputText;

namespace ZENLEREX.Win.Frm
{
	/// <summary>
	/// 查询条件输入窗体：按样式建立输入控件，确定时生成查询条件
	/// </summary>
	public class FrmQueryConditionInput : Form
	{
		protected Button OkButton = new Button();
		protected Button DefaultButton = new Button();
		private InputTextPanel InputPanel = new InputTextPanel();
		private string _InputControlsStylesCode;

		public FrmQueryConditionInput()
		{
			Text = "查询条件";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new Size(346, 229);
			InputPanel.Location = new Point(10, 10);
			InputPanel.Size = new Size(326, 170);
			InputPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			OkButton.Text = "确定";
			DefaultButton.Text = "默认";
			// The buttons sit 180 and 90 pixels from the right edge and 36 from the bottom, and
			// their anchors keep them at that corner.
			OkButton.Location = new Point(ClientSize.Width - 180, ClientSize.Height - 36);
			DefaultButton.Location = new Point(ClientSize.Width - 90, ClientSize.Height - 36);
			OkButton.Anchor = DefaultButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			AcceptButton = OkButton;
			Controls.AddRange(new Control[] { InputPanel, OkButton, DefaultButton });
		}

		/// <summary>
		/// 输入控件的样式，设定时建立输入控件
		/// </summary>
		public string InputControlsStylesCode
		{
			get { return _InputControlsStylesCode; }
			set
			{
				_InputControlsStylesCode = value;
				InputPanel.Build(value);
			}
		}

		/// <summary>
		/// 确定后生成的查询条件；未确定时为 null
		/// </summary>
		public DataSet QueryCondition { get; set; }

		/// <summary>
		/// 输入控件恢复为默认值（空）
		/// </summary>
		public void InputControlResume()
		{
			InputPanel.Resume();
		}

		/// <summary>
		/// 检查输入并以已填写的输入生成查询条件；输入不合格时提示并返回 false
		/// </summary>
		public bool CreateQueryConditionString()
		{
			// The table is built before validation. A failure returns before QueryCondition is
			// assigned, so it keeps its earlier value, or null.
			DataTable Condition = new DataTable("QueryCondition");
			foreach (string Column in new string[] { "Name", "Value", "FieldName", "DataType", "QueryConnectionType" })
			{
				Condition.Columns.Add(Column);
			}
			if (!InputPanel.DataValidity())
				return false;
			foreach (InputText Input in InputPanel.Controls)
			{
				// Blank inputs are skipped. An all-blank form gives a table with no rows, meaning
				// no conditions. For example, code A01 with an empty date yields one row.
				if (Input.Text.Trim() != "")
					Condition.Rows.Add(new object[] { Input.Name, Input.Text.Trim(), Input.FieldName, Input.DataType, Input.QueryConnectionType });
			}
			// Each success builds a new DataSet, replacing any earlier condition.
			QueryCondition = new DataSet();
			QueryCondition.Tables.Add(Condition);
			return true;
		}
	}
}

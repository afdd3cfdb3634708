/*
 * One labelled text box built from a style row. The row is kept, and Caption, FieldName, DataType,
 * QueryConnectionType and Editable are read from it on each access. Text reads and writes the box,
 * not the UserControl's own text. DataValidity checks the Required flag and the number and date
 * types, and shows the first problem.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZENLEREX.Win.Common;

namespace ZENLEREX.Win.UserControl.InputText
{
	/// <summary>
	/// 输入控件：标题与输入框，按样式行（Styles.xml）建立与检查
	/// </summary>
	public class InputText : System.Windows.Forms.UserControl
	{
		private Label CaptionLabel = new Label();
		private TextBox ValueBox = new TextBox();
		private DataRow StyleRow;

		public InputText(DataRow Style)
		{
			StyleRow = Style;
			// The control name comes from the style Name. Panels look inputs up by it, and bill
			// data uses it as the column name.
			Name = Style["Name"].ToString();
			Size = new Size(310, 26);
			CaptionLabel.Text = Caption;
			CaptionLabel.Location = new Point(0, 4);
			CaptionLabel.Size = new Size(90, 20);
			ValueBox.Location = new Point(95, 0);
			ValueBox.Size = new Size(210, 22);
			Controls.Add(CaptionLabel);
			Controls.Add(ValueBox);
		}

		public override string Text
		{
			get { return ValueBox.Text; }
			set { ValueBox.Text = value; }
		}

		public string Caption
		{
			get { return StyleRow["Caption"].ToString(); }
		}

		public string FieldName
		{
			get { return StyleRow["FieldName"].ToString(); }
		}

		public string DataType
		{
			get { return StyleRow["DataType"].ToString(); }
		}

		public string QueryConnectionType
		{
			get { return StyleRow["QueryConnectionType"].ToString(); }
		}

		public bool Editable
		{
			// Only the exact string "1" counts as editable; any other value, or an empty one, does
			// not.
			get { return StyleRow["Editable"].ToString() == "1"; }
		}

		public bool ReadOnly
		{
			get { return ValueBox.ReadOnly; }
			set { ValueBox.ReadOnly = value; }
		}

		/// <summary>
		/// 检查必填与数据类型，不合格时提示并返回 false
		/// </summary>
		public bool DataValidity()
		{
			string Value = Text.Trim();
			string Message = null;
			decimal Number;
			DateTime Date;
			// A blank value passes unless Required is "1", and its type is not checked. DataType
			// "1" must parse as a decimal and "2" as a date, using the current culture; other
			// types accept any text. For example, 12a under type 1 fails as not a number.
			if (Value == "")
			{
				if (StyleRow["Required"].ToString() == "1")
					Message = Caption + "不能为空！";
			}
			else if (DataType == "1" && !decimal.TryParse(Value, out Number))
				Message = Caption + "必须是数字！";
			else if (DataType == "2" && !DateTime.TryParse(Value, out Date))
				Message = Caption + "必须是日期！";
			if (Message == null)
				return true;
			MessageWindow.Show(Message, StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			// Focus moves to the failing box so the user can correct it.
			ValueBox.Focus();
			return false;
		}
	}
}

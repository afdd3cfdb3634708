/*
 * Flow panel that rebuilds its InputText children from the style rows of a code, and clears or
 * validates them together. Each loop casts every child to InputText, so only Build should add
 * controls.
 */
using System.Data;
using System.Windows.Forms;
using ZENLEREX.Win.Common;

namespace ZENLEREX.Win.UserControl.InputText
{
	/// <summary>
	/// 输入控件面板：按样式建立输入控件，并一并恢复与检查
	/// </summary>
	public class InputTextPanel : FlowLayoutPanel
	{
		public void Build(string StylesCode)
		{
			// The old inputs are removed first, so rebuilding never mixes two style sets.
			Controls.Clear();
			foreach (DataRow Style in CommonFunction.GetStyles(StylesCode))
			{
				Controls.Add(new InputText(Style));
			}
		}

		/// <summary>
		/// 各输入恢复为默认值（空）
		/// </summary>
		public void Resume()
		{
			foreach (InputText Input in Controls)
			{
				Input.Text = "";
			}
		}

		/// <summary>
		/// 依次检查各输入，第一个不合格的输入提示后返回 false
		/// </summary>
		public bool DataValidity()
		{
			// Stops at the first failing input, so only one message is shown and focus lands on
			// that input.
			foreach (InputText Input in Controls)
			{
				if (!Input.DataValidity())
					return false;
			}
			return true;
		}
	}
}

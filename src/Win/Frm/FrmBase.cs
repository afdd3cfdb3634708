/*
 * Base form for the list and bill windows. It holds a flat toolbar bound to its image list.
 * Pressing F1 shows a message that lists each visible, non-separator button, paired with its
 * tooltip or, when the tooltip is empty, its text.
 */
using System.Windows.Forms;
using ZENLEREX.Win.Common;

namespace ZENLEREX.Win.Frm
{
	/// <summary>
	/// 列表与单据窗体的基类：工具栏、图标列表与 F1 帮助
	/// </summary>
	public class FrmBase : Form
	{
		protected ToolBar toolBarBase = new ToolBar();
		protected ImageList imageListBase = new ImageList();

		public FrmBase()
		{
			toolBarBase.ImageList = imageListBase;
			toolBarBase.Appearance = ToolBarAppearance.Flat;
			toolBarBase.TextAlign = ToolBarTextAlign.Right;
			toolBarBase.ShowToolTips = true;
			// KeyPreview lets the form see F1 even while a child control has focus.
			KeyPreview = true;
		}

		/// <summary>
		/// F1：无帮助文件，帮助列出窗体可见的工具按钮及其提示
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
			{
				string Help = "";
				foreach (ToolBarButton Button in toolBarBase.Buttons)
				{
					if (Button.Visible && Button.Style != ToolBarButtonStyle.Separator)
						Help += Button.Text + "：" + (Button.ToolTipText == "" ? Button.Text : Button.ToolTipText) + "\n";
				}
				MessageWindow.Show(Help, Text + " 帮助", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			// The base call comes after the help text, so KeyDown handlers still run for F1 and
			// for every other key.
			base.OnKeyDown(e);
		}
	}
}

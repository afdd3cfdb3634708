/*
 * An editing form for one plan-summary bill, built on FrmBill. InitializeComponent maps the bill's
 * fields and the server operations for query, insert, update, delete, check and abandon-check to
 * object codes. Toolbar clicks and shortcut keys go to one handler per action, and each handler
 * calls a base-class operation with those codes. OperationState drives the toolbar: 0 is add, 1 is
 * edit and 2 is browse, per the code's own comments. Each state change refreshes the buttons and,
 * on entering 0, fetches a new bill ID and code. Browsing reloads the bill selected by
 * QueryCondition, and the navigation buttons move that selection before reloading.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZENLEREX.Win.Frm;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl.GridQuery;

namespace ZENLEREX.Client.PP
{
	public class PP_MRPBill : FrmBill
	{
		/// <summary>
		/// Each button's Tag string is the key that toolBarBase_ButtonClick switches on, so a Tag
		/// and its case label must change together.
		/// </summary>
		private ToolBarButton AddButton;
		private ToolBarButton UpdateButton;
		private ToolBarButton DelButton;
		private ToolBarButton SaveButton;
		private ToolBarButton QuitButton;
		/// <summary>
		/// toolBarButton1 to toolBarButton6 are separators with no Tag, so clicks on them fall
		/// through the dispatcher.
		/// </summary>
		private ToolBarButton toolBarButton1;
		private ToolBarButton HeadRowButton;
		private ToolBarButton TopRowButton;
		private ToolBarButton DownRowButton;
		private ToolBarButton EndRowButton;
		private ToolBarButton toolBarButton2;
		private ToolBarButton ExitButton;
		private ToolBarButton toolBarButton3;
		private ToolBarButton AbandonCheckButton;
		private ToolBarButton CheckButton;
		private ToolBarButton SysHelpButton;
		private ToolBarButton toolBarButton4;
		private ToolBarButton QuoteButton;
        private ToolBarButton CloseButton;
        private ToolBarButton OpenButton;
        private ToolBarButton toolBarButton6;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public PP_MRPBill()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit Dispose, not when called from
			// a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PP_MRPBill));
			this.AddButton = new System.Windows.Forms.ToolBarButton();
			this.UpdateButton = new System.Windows.Forms.ToolBarButton();
			this.DelButton = new System.Windows.Forms.ToolBarButton();
			this.SaveButton = new System.Windows.Forms.ToolBarButton();
			this.QuitButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.HeadRowButton = new System.Windows.Forms.ToolBarButton();
			this.TopRowButton = new System.Windows.Forms.ToolBarButton();
			this.DownRowButton = new System.Windows.Forms.ToolBarButton();
			this.EndRowButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.ExitButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.AbandonCheckButton = new System.Windows.Forms.ToolBarButton();
			this.CheckButton = new System.Windows.Forms.ToolBarButton();
			this.SysHelpButton = new System.Windows.Forms.ToolBarButton();
			this.QuoteButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.CloseButton = new System.Windows.Forms.ToolBarButton();
            this.OpenButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();

			// imageListBase
			//
			this.imageListBase.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBase.ImageStream")));
			//
			// toolBarBase
			//
			this.toolBarBase.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							this.AddButton,
																							this.UpdateButton,
																							this.DelButton,
																							this.SaveButton,
																							this.QuitButton,
																							this.toolBarButton3,
																							this.CheckButton,
																							this.AbandonCheckButton,
																							this.toolBarButton4,
																							this.QuoteButton,
                                                                                            this.toolBarButton6,
                                                                                            this.CloseButton,
                                                                                            this.OpenButton,
                                                                                            this.toolBarButton1,
																							this.HeadRowButton,
																							this.TopRowButton,
																							this.DownRowButton,
																							this.EndRowButton,
																							this.toolBarButton2,
																							this.SysHelpButton,
																							this.ExitButton});
			this.toolBarBase.ButtonSize = new System.Drawing.Size(27, 26);
			this.toolBarBase.Name = "toolBarBase";
			this.toolBarBase.Size = new System.Drawing.Size(678, 43);
			this.toolBarBase.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarBase_ButtonClick);
			//
			// AddButton
			//
			this.AddButton.ImageIndex = 0;
			this.AddButton.Tag = "AddButton";
			this.AddButton.Text = "新增";
			this.AddButton.ToolTipText = "新增一张单据(F5)";
			this.AddButton.Visible = false;
			//
			// UpdateButton
			//
			this.UpdateButton.ImageIndex = 1;
			this.UpdateButton.Tag = "UpdateButton";
			this.UpdateButton.Text = "修改";
			this.UpdateButton.ToolTipText = "修改当前单据(F3)";
			//
			// DelButton
			//
			this.DelButton.ImageIndex = 3;
			this.DelButton.Tag = "DelButton";
			this.DelButton.Text = "删除";
			this.DelButton.Visible = false;
			//
			// SaveButton
			//
			this.SaveButton.ImageIndex = 2;
			this.SaveButton.Tag = "SaveButton";
			this.SaveButton.Text = "保存";
			this.SaveButton.ToolTipText = "保存单据(F6)";
			//
			// QuitButton
			//
			this.QuitButton.ImageIndex = 4;
			this.QuitButton.Tag = "QuitButton";
			this.QuitButton.Text = "放弃";
			//
			// toolBarButton1
			//
			this.toolBarButton1.Pushed = true;
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButton1.Visible = false;
			//
			// HeadRowButton
			//
			this.HeadRowButton.ImageIndex = 8;
			this.HeadRowButton.Tag = "HeadRowButton";
			this.HeadRowButton.Text = "首张";
			this.HeadRowButton.ToolTipText = "定位首张单据(Ctrl+Home)";
			//
			// TopRowButton
			//
			this.TopRowButton.ImageIndex = 9;
			this.TopRowButton.Tag = "TopRowButton";
			this.TopRowButton.Text = "上张";
			this.TopRowButton.ToolTipText = "定位上张单据(Ctrl+PageUp)";
			//
			// DownRowButton
			//
			this.DownRowButton.ImageIndex = 10;
			this.DownRowButton.Tag = "DownRowButton";
			this.DownRowButton.Text = "下张";
			this.DownRowButton.ToolTipText = "定位下张单据(Ctrl+PageDown)";
			//
			// EndRowButton
			//
			this.EndRowButton.ImageIndex = 11;
			this.EndRowButton.Tag = "EndRowButton";
			this.EndRowButton.Text = "末张";
			this.EndRowButton.ToolTipText = "定位末张单据(Ctrl+End)";
			//
			// toolBarButton2
			//
			this.toolBarButton2.Pushed = true;
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			//
			// ExitButton
			//
			this.ExitButton.ImageIndex = 13;
			this.ExitButton.Tag = "ExitButton";
			this.ExitButton.Text = "退出";
			//
			// toolBarButton3
			//
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			//
			// AbandonCheckButton
			//
			this.AbandonCheckButton.ImageIndex = 6;
			this.AbandonCheckButton.Tag = "AbandonCheckButton";
			this.AbandonCheckButton.Text = "弃审";
			this.AbandonCheckButton.Visible = false;
			//
			// CheckButton
			//
			this.CheckButton.ImageIndex = 5;
			this.CheckButton.Tag = "CheckButton";
			this.CheckButton.Text = "审核";
			this.CheckButton.Visible = false;
			//
			// SysHelpButton
			//
			this.SysHelpButton.ImageIndex = 12;
			this.SysHelpButton.Tag = "SysHelpButton";
			this.SysHelpButton.Text = "帮助";
			this.SysHelpButton.ToolTipText = "系统帮助信息(F1)";
			//
			// QuoteButton
			//
			this.QuoteButton.ImageIndex = 7;
			this.QuoteButton.Tag = "QuoteButton";
			this.QuoteButton.Text = "引用";
			this.QuoteButton.Visible = false;
			//
			// toolBarButton4
			//
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButton4.Visible = false;
            //
            // CloseButton
            //
            this.CloseButton.ImageIndex = 19;
            this.CloseButton.Tag = "CloseButton";
            this.CloseButton.Text = "关闭";
            this.CloseButton.Visible = false;
            //
            // OpenButton
            //
            this.OpenButton.ImageIndex = 18;
            this.OpenButton.Tag = "OpenButton";
            this.OpenButton.Text = "打开";
            this.OpenButton.Visible = false;
            //
            // toolBarButton6
            //
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton6.Visible = false;
            //
            // PP_MRPBill
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BillCodeObjectCode = "PlanSumCode";
			this.BillIdNumberCode = "2141";
			this.BillIDObjectCode = "PlanSumMainID";
			this.CheckObjectCode = "Checker";
			this.ClientSize = new System.Drawing.Size(680, 405);
			this.GetKyYearPeriodDateObjectCode = "BillDate";
			this.InputTextStylesCode = "PP_MRPBill";
			this.Name = "PP_MRPBill";
			this.QueryConditionObjectCode = "PlanSumMainID";
			this.ServerAbandonCheckOperationObjectCode = "PP_MRP_AbandonCheck";
			this.ServerCheckOperationObjectCode = "PP_MRP_Check";
			this.ServerDelOperationObjectCode = "PP_MRP_Delete";
			this.ServerInsertOperationObjectCode = "PP_MRP_Insert";
			this.ServerQueryOperationObjectCode = "PP_MRP_QueryOne";
			this.ServerUpdateOperationObjectCode = "PP_MRP_Update";
			this.Text = "FrmBill---明细";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PP_MRPBill_KeyDown);
			this.OperationStateChange += new System.EventHandler(this.PP_MRPBill_OperationStateChange);
			this.Load += new System.EventHandler(this.PP_MRPBill_Load);

		}
		#endregion
		/// <summary>
		/// 工具按钮状态
		/// </summary>
		private void ToolState()
		{
			// Each case sets only the buttons it lists. State 1 leaves QuoteButton as it was,
			// state 2 leaves CloseButton and OpenButton as they were, and any other value changes
			// nothing.
			switch(OperationState)
			{
				case 0: // 增加状态
					AddButton.Enabled = false;
					UpdateButton.Enabled = false;
					DelButton.Enabled = false;
					SaveButton.Enabled = true;
					QuitButton.Enabled = true;
					HeadRowButton.Enabled = false;
					TopRowButton.Enabled = false;
					DownRowButton.Enabled = false;
					EndRowButton.Enabled = false;
					CheckButton.Enabled = false;
					AbandonCheckButton.Enabled = false;
                    CloseButton.Enabled = false;
                    OpenButton.Enabled = false;
					// QuoteButton is enabled only while adding and disabled again in browse.
					QuoteButton.Enabled = true;
					break;
				case 1: // 修改状态
					AddButton.Enabled = false;
					UpdateButton.Enabled = false;
					DelButton.Enabled = false;
					SaveButton.Enabled = true;
					QuitButton.Enabled = true;
					HeadRowButton.Enabled = false;
					TopRowButton.Enabled = false;
					DownRowButton.Enabled = false;
					EndRowButton.Enabled = false;
					CheckButton.Enabled = false;
					AbandonCheckButton.Enabled = false;
                    CloseButton.Enabled = false;
                    OpenButton.Enabled = false;
					break;
				case 2: // 浏览状态
					AddButton.Enabled = true;
					UpdateButton.Enabled = true;
					DelButton.Enabled = true;
					SaveButton.Enabled = false;
					QuitButton.Enabled = false;
					HeadRowButton.Enabled = true;
					TopRowButton.Enabled = true;
					DownRowButton.Enabled = true;
					EndRowButton.Enabled = true;
					CheckButton.Enabled = true;
					AbandonCheckButton.Enabled = true;
					QuoteButton.Enabled = false;
					break;
			}
		}
		/// <summary>
		/// 浏览操作
		/// </summary>
		private void BrowseOperation()
		{
			DataSet rsResult;
			// QueryOperation fills rsResult with either the bill data or an error set; either way
			// it may come back non-null.
			if(QueryOperation(ServerQueryOperationObjectCode,out rsResult))
			{
				BillBrowseData(rsResult);
			}
			else
			{
				// In browse state a failed load clears the input controls so stale data from the
				// previous bill is not shown.
				if(OperationState == 2)
					BillInputControlResume();
				// Failures report the message in the first row of the result's "Exception" table;
				// a null result fails without a message.
				if(rsResult != null)
                    MessageWindow.Show(rsResult.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// The result set is disposed on both the success and the failure path.
			if(rsResult!=null)
				rsResult.Dispose();
		}
		/// <summary>
		/// 保存操作
		/// </summary>
		private void SaveButtonOperation()
		{
			// Validation runs first, and a failure returns with the state unchanged so the user
			// can keep editing.
			if(!BillDataValidity())
				return;
			DataSet rsResult;
			DataSet dsSource = GetBillData;
			// Only add (0) uses the insert operation and only edit (1) uses update. In browse
			// state nothing is saved.
			switch(OperationState)
			{
				case 0:
					// Success moves to browse state 2. Failure keeps the edit state and shows the
					// first row of the result's first table.
					if(SaveOperation(ServerInsertOperationObjectCode,dsSource,out rsResult))
						OperationState = 2;
					else
                        MessageWindow.Show(rsResult.Tables[0].Rows[0]["Message"].ToString(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				case 1:
					if(SaveOperation(ServerUpdateOperationObjectCode,dsSource,out rsResult))
						OperationState = 2;
					else
                         MessageWindow.Show(rsResult.Tables[0].Rows[0]["Message"].ToString(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
			}
		}
		/// <summary>
		/// 修改操作
		/// </summary>
		private void UpdateButtonOperation()
		{
			// An empty key control means no bill is loaded, so edit mode is refused.
			if(FindControl(QueryConditionObjectCode).Text.Trim() == "")
                MessageWindow.Show("当前无可操作的单据！", StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			else
				OperationState = 1;
		}
		/// <summary>
		/// 删除操作
		/// </summary>
		private void DelButtonOperation()
		{
			DataSet rsResult;
			if(FindControl(QueryConditionObjectCode).Text.Trim() == "")
                MessageWindow.Show("当前无可操作的单据！", StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			else
			{
				// Without a query condition the delete is abandoned silently, before the
				// confirmation prompt.
				if(QueryCondition == null)
					return;
				if(MessageWindow.Show("是否删除当前单据？",StaticVariable.MessageBoxTitle,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
					return;
				
				// After a successful delete the controls are cleared and, if a condition still
				// exists, the bill it now selects is loaded.
				if(DeleteOperation(ServerDelOperationObjectCode,out rsResult))
				{
					BillInputControlResume();
					if(QueryCondition != null)
						BrowseOperation();
				}
				else
                    MessageWindow.Show(rsResult.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// 放弃操作
		/// </summary>
		private void QuitButtonOperation()
		{
			// Cancel returns to browse, clears the controls and reloads the stored bill, which
			// discards unsaved edits.
			OperationState = 2;
			BillInputControlResume();
			if(QueryCondition != null)
				BrowseOperation();
		}
		/// <summary>
		/// 审核操作
		/// </summary>
		private void  CheckButtonOperation()
		{
			if(FindControl(QueryConditionObjectCode).Text.Trim() == "")
                MessageWindow.Show("当前无可操作的单据！", StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			else
			{
				DataTable dtSource;
				DataRow drParameter;
				DataSet rsResult;

				// The condition table is copied so that the Checker and CheckDate rows added as
				// Name/Value parameters do not stay in QueryCondition.
				dtSource = QueryCondition.Copy();
				drParameter = dtSource.NewRow();
				drParameter["Name"] = "Checker";
				drParameter["Value"] = StaticVariable.OperationUserCode;
				dtSource.Rows.Add(drParameter);
				drParameter = dtSource.NewRow();
				drParameter["Name"] = "CheckDate";
				drParameter["Value"] = StaticVariable.NewDateTime.ToString();
				dtSource.Rows.Add(drParameter);

				if(CheckOperation(ServerCheckOperationObjectCode,dtSource,out rsResult))
				{
					// On success the checker code, name and date controls are filled locally
					// rather than by reloading the bill.
					FindControl(CheckObjectCode).Text = StaticVariable.OperationUserCode;
					FindControl("CheckerName").Text = StaticVariable.OperationUserName;
					FindControl("CheckDate").Text = StaticVariable.NewDateTime.ToString();
				}
				else
                    MessageWindow.Show(rsResult.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// 弃审操作
		/// </summary>
		private void  AbandonCheckButtonOperation()
		{
			if(FindControl(QueryConditionObjectCode).Text.Trim() == "")
                MessageWindow.Show("当前无可操作的单据！", StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			else
			{
				DataTable dtSource;
				DataSet rsResult;

				// Abandoning a check sends only the bill's condition rows, with no checker
				// parameters.
				dtSource = QueryCondition.Copy();

				if(CheckOperation(ServerAbandonCheckOperationObjectCode,dtSource,out rsResult))
				{
					// Clearing the three checker controls mirrors a successful abandon without a
					// reload.
					FindControl(CheckObjectCode).Text = "";
					FindControl("CheckerName").Text = "";
					FindControl("CheckDate").Text = "";
				}
				else
                    MessageWindow.Show(rsResult.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				if(rsResult!=null)
					rsResult.Dispose();
			}
		}
		/// <summary>
		/// 首行操作
		/// </summary>
		private void HeadRowButtonOperation()
		{
			// The bill is reloaded only when the base moved the selection, so HeadPage returning
			// false leaves the form unchanged.
			if(HeadPage())
				BrowseOperation();
		}
		/// <summary>
		/// 末行操作
		/// </summary>
		private void EndRowButtonOperation()
		{
			if(EndPage())
				BrowseOperation();
		}
		/// <summary>
		/// 上一行操作
		/// </summary>
		private void TopRowButtonOperation()
		{
			// When there is no previous bill, it falls back to the first one. For example, if
			// TopPage is false at the start, HeadPage is tried and the same bill is reloaded only
			// if HeadPage succeeds.
			if(TopPage())
				BrowseOperation();
			else
			{
				if(HeadPage())
					BrowseOperation();
			}
		}
		/// <summary>
		/// 下一行操作
		/// </summary>
		private void DownRowButtonOperation()
		{
			// When there is no next bill, it falls back to the last one, the mirror of
			// TopRowButtonOperation.
			if(DownPage())
				BrowseOperation();
			else
			{
				if(EndPage())
					BrowseOperation();
			}
		}
		/// <summary>
		/// 取得单据编码ID
		/// </summary>
		private void GetBillIdCodeOperation()
		{
			string BillId;
			string BillCode;
			// The bill-date control's text, an empty string and false are passed in. The ID and
			// code controls are written only when the call succeeds and are left untouched
			// otherwise.
			if(GetBillIdCode(BillIdNumberCode,FindControl(GetKyYearPeriodDateObjectCode).Text, "", false,out BillId,out BillCode))
			{
				FindControl(BillCodeObjectCode).Text = BillCode;
				FindControl(BillIDObjectCode).Text = BillId;
			}
		}
		/// <summary>
		/// 刷新单据号和日期
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RefreshBillIdCode(object sender, EventArgs e)
		{
			// Wraps GetBillIdCodeOperation in an event-handler signature.
			GetBillIdCodeOperation();
		}
		/// <summary>
		/// 单据状态改变触发操作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PP_MRPBill_OperationStateChange(object sender, EventArgs e)
		{
			// The buttons are refreshed on every state change, and a new ID and code are requested
			// only when entering add state 0.
			ToolState();
			if(OperationState == 0)
				GetBillIdCodeOperation();
		}

		private void toolBarBase_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// A button without a Tag, such as a separator, triggers nothing.
			if(e.Button.Tag == null)
				return;

			switch(e.Button.Tag.ToString())
			{
				case "AddButton":
					// Add only sets the state; the state-change handler then adjusts the buttons
					// and fetches the new ID and code.
					OperationState = 0;
					break;
				case "UpdateButton":
					UpdateButtonOperation();
					break;
				case "QuitButton":
					QuitButtonOperation();
					break;
				case "SaveButton":
					SaveButtonOperation();
					break;
				case "DelButton":
					DelButtonOperation();
					break;
				case "CheckButton":
					CheckButtonOperation();
					break;
				case "AbandonCheckButton":
					AbandonCheckButtonOperation();
					break;
				case "HeadRowButton":
					HeadRowButtonOperation();
					break;
				case "EndRowButton":
					EndRowButtonOperation();
					break;
				case "TopRowButton":
					TopRowButtonOperation();
					break;
				case "DownRowButton":
					DownRowButtonOperation();
					break;
				case "SysHelpButton":
					// Help is shown by sending the F1 keystroke to the active window instead of
					// opening help directly.
					SendKeys.Send("{F1}");
					break;
				case "ExitButton":
					Close();
					break;
			}
		}

		private void PP_MRPBill_Load(object sender, System.EventArgs e)
		{
			ToolState();
			// The form loads the bill when it opens in browse state or when Copy is set. Copy is
			// then reset so the flag acts once.
			if(OperationState == 2 || Copy)
			{
				BrowseOperation();
				Copy = false;
			}
		}

		private void PP_MRPBill_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Each shortcut runs only while its toolbar button is enabled, so keys follow the same
			// state rules as ToolState. The paging keys act only while Ctrl is held.
			switch (e.KeyCode)
			{
				// 修改
				case System.Windows.Forms.Keys.F3:
					if(UpdateButton.Enabled)
						UpdateButtonOperation();
					break;
				// 保存
				case System.Windows.Forms.Keys.F6:
					if(SaveButton.Enabled)
						SaveButtonOperation();
					break;
				// 下一行
				case System.Windows.Forms.Keys.Next:
					if((Control.ModifierKeys & Keys.Control) == Keys.Control && DownRowButton.Enabled)
						DownRowButtonOperation();
					break;
				// 上一行
				case System.Windows.Forms.Keys.Prior:
					if((Control.ModifierKeys & Keys.Control) == Keys.Control && TopRowButton.Enabled)
						TopRowButtonOperation();
					break;
				case System.Windows.Forms.Keys.Home:
					if((Control.ModifierKeys & Keys.Control) == Keys.Control && HeadRowButton.Enabled)
						HeadRowButtonOperation();
					break;
				case System.Windows.Forms.Keys.End:
					if((Control.ModifierKeys & Keys.Control) == Keys.Control && EndRowButton.Enabled)
						EndRowButtonOperation();
					break;
			}
		}


    }
}

/*
 * Shows a grid of plan summary rows, lets the user tick rows in a "Select" column, and sends the
 * ticked PlanSumMainID values to the web service to run or recover them. Toolbar clicks are
 * dispatched by each button's Tag string, after SecurityOperation checks a permission for the two
 * server-changing actions. Both actions build a request DataSet, call Execute, and then re-run
 * QueryOperation so the grid shows the server's new state. Querying goes through the
 * QueryCondition and QueryOperation members of the FrmList base, with the PP_MRPQc dialog
 * supplying a new condition. Double-clicking a data cell outside "Select" opens a PP_MRPMxList
 * window for that row, and the List button opens a PP_MRPBill form for the current row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZENLEREX.Win.Frm;
using System.Data;
using ZENLEREX.Win.Common;
using C1.Win.C1FlexGrid;
using ZENLEREX.Win.UserControl.InputText;

namespace ZENLEREX.Client.PP
{
	/// <summary>
	/// PP_MRPList 的摘要说明。
	/// </summary>
	public class PP_MRPList : ZENLEREX.Win.Frm.FrmList
	{
		#region 属性成员定义部分
		/// <summary>
		/// Each button's Tag, set in InitializeComponent, is the key that toolBarBase_ButtonClick
		/// and SecurityOperation switch on. Copy, Add, Browse, Update and Del are created with
		/// Visible false and have no case in that switch.
		/// </summary>
		private System.Windows.Forms.ToolBarButton AddButton;
		private System.Windows.Forms.ToolBarButton ExitButton;
		private System.Windows.Forms.ToolBarButton CopyButton;
		private System.Windows.Forms.ToolBarButton RefreshButton;
		private System.Windows.Forms.ToolBarButton SysHelpButton;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton BrowseButton;
		private System.Windows.Forms.ToolBarButton UpdateButton;
		private System.Windows.Forms.ToolBarButton DelButton;
		private System.Windows.Forms.ToolBarButton SelectAllButton;
		private System.Windows.Forms.ToolBarButton ReCallButton;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton DeliveButton;
		private System.Windows.Forms.ToolBarButton RecoverButton;
		private System.Windows.Forms.ToolBarButton ListButton;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null here and the null
		/// check in Dispose is what skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolBarButton QueryButton;
		#endregion

		#region 构造与析构函数
		/// <summary>
		/// Only builds the controls; the grid is filled later, when the Query, Refresh or List
		/// buttons run a query.
		/// </summary>
		public PP_MRPList()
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
			// Releases the container only on an explicit Dispose call, not from the finalizer,
			// then lets the base form release its own controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PP_MRPList));
			this.CopyButton = new System.Windows.Forms.ToolBarButton();
			this.AddButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.RefreshButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.SysHelpButton = new System.Windows.Forms.ToolBarButton();
			this.ExitButton = new System.Windows.Forms.ToolBarButton();
			this.BrowseButton = new System.Windows.Forms.ToolBarButton();
			this.UpdateButton = new System.Windows.Forms.ToolBarButton();
			this.DelButton = new System.Windows.Forms.ToolBarButton();
			this.SelectAllButton = new System.Windows.Forms.ToolBarButton();
			this.ReCallButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.DeliveButton = new System.Windows.Forms.ToolBarButton();
			this.QueryButton = new System.Windows.Forms.ToolBarButton();
			this.RecoverButton = new System.Windows.Forms.ToolBarButton();
			this.ListButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			((System.ComponentModel.ISupportInitialize)(this.BrowseRowQueryCondition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridQuery1)).BeginInit();
			// 
			// gridQuery1
			// 
			this.gridQuery1.Name = "gridQuery1";
			this.gridQuery1.Rows.Count = 2;
			this.gridQuery1.DoubleClick += new System.EventHandler(this.gridQuery1_DoubleClick);
			// 
			// toolBarBase
			// 
			this.toolBarBase.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							this.DeliveButton,
																							this.RecoverButton,
																							this.BrowseButton,
																							this.CopyButton,
																							this.AddButton,
																							this.UpdateButton,
																							this.DelButton,
																							this.toolBarButton5,
																							this.SelectAllButton,
																							this.ReCallButton,
																							this.toolBarButton2,
																							this.ListButton,
																							this.toolBarButton1,
																							this.QueryButton,
																							this.RefreshButton,
																							this.toolBarButton4,
																							this.SysHelpButton,
																							this.ExitButton});
			this.toolBarBase.Name = "toolBarBase";
			this.toolBarBase.Size = new System.Drawing.Size(1152, 43);
			this.toolBarBase.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarBase_ButtonClick);
			// 
			// imageListBase
			// 
			this.imageListBase.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBase.ImageStream")));
			// 
			// TitleBar
			// 
			this.TitleBar.Name = "TitleBar";
			// 
			// CopyButton
			// 
			this.CopyButton.ImageIndex = 7;
			this.CopyButton.Tag = "CopyButton";
			this.CopyButton.Text = "复制";
			this.CopyButton.ToolTipText = "通过复制当前记录内容来新增一条记录(Ctrl+C)";
			this.CopyButton.Visible = false;
			// 
			// AddButton
			// 
			this.AddButton.ImageIndex = 3;
			this.AddButton.Tag = "AddButton";
			this.AddButton.Text = "新增";
			this.AddButton.ToolTipText = "新增一条记录(F5)";
			this.AddButton.Visible = false;
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Pushed = true;
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// RefreshButton
			// 
			this.RefreshButton.ImageIndex = 8;
			this.RefreshButton.Tag = "RefreshButton";
			this.RefreshButton.Text = "刷新";
			this.RefreshButton.ToolTipText = "刷新当前表格内容";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// SysHelpButton
			// 
			this.SysHelpButton.ImageIndex = 9;
			this.SysHelpButton.Tag = "SysHelpButton";
			this.SysHelpButton.Text = "帮助";
			this.SysHelpButton.ToolTipText = "系统帮助信息(F1)";
			// 
			// ExitButton
			// 
			this.ExitButton.ImageIndex = 10;
			this.ExitButton.Tag = "ExitButton";
			this.ExitButton.Text = "退出";
			// 
			// BrowseButton
			// 
			this.BrowseButton.ImageIndex = 6;
			this.BrowseButton.Tag = "BrowseButton";
			this.BrowseButton.Text = "浏览";
			this.BrowseButton.ToolTipText = "浏览当前记录详细内容";
			this.BrowseButton.Visible = false;
			// 
			// UpdateButton
			// 
			this.UpdateButton.ImageIndex = 4;
			this.UpdateButton.Tag = "UpdateButton";
			this.UpdateButton.Text = "修改";
			this.UpdateButton.ToolTipText = "修改当前记录内容(F3)";
			this.UpdateButton.Visible = false;
			// 
			// DelButton
			// 
			this.DelButton.ImageIndex = 5;
			this.DelButton.Tag = "DelButton";
			this.DelButton.Text = "删除";
			this.DelButton.Visible = false;
			// 
			// SelectAllButton
			// 
			this.SelectAllButton.ImageIndex = 13;
			this.SelectAllButton.Tag = "SelectAllButton";
			this.SelectAllButton.Text = "全选";
			// 
			// ReCallButton
			// 
			this.ReCallButton.ImageIndex = 12;
			this.ReCallButton.Tag = "ReCallButton";
			this.ReCallButton.Text = "全消";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// DeliveButton
			// 
			this.DeliveButton.ImageIndex = 14;
			this.DeliveButton.Tag = "DeliveButton";
			this.DeliveButton.Text = "生成";
			this.DeliveButton.ToolTipText = "生成采购计划";
			// 
			// QueryButton
			// 
			this.QueryButton.ImageIndex = 11;
			this.QueryButton.Tag = "QueryButton";
			this.QueryButton.Text = "查询";
			this.QueryButton.ToolTipText = "查询(Ctrl+F)";
			// 
			// RecoverButton
			// 
			this.RecoverButton.ImageIndex = 16;
			this.RecoverButton.Tag = "RecoverButton";
			this.RecoverButton.Text = "恢复";
			// 
			// ListButton
			// 
			this.ListButton.ImageIndex = 15;
			this.ListButton.Tag = "ListButton";
			this.ListButton.Text = "明细";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// PP_MRPList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BrowseQueryConditionColmnsCode = "PlanSumMainID";
			this.ClientSize = new System.Drawing.Size(592, 323);
			this.InputControlsStylesCode = "PP_MRPList";
			this.Name = "PP_MRPList";
			this.QueryReturnTableName = "ReturnTable";
			this.ServerQueryOperationObjectCode = "PP_MRP_ConditionQuery";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PP_MRPList_KeyDown);
			this.Load += new System.EventHandler(this.PP_MRPList_Load);
			((System.ComponentModel.ISupportInitialize)(this.BrowseRowQueryCondition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridQuery1)).EndInit();

		}
		#endregion

		#region 自定义函数
		//查询操作
		private void QueryButtonOperation(bool bShowDialog)
		{
			// With the dialog, the stored condition is replaced and the query runs only if the
			// dialog returns a non-null QueryCondition, so cancelling keeps the previous
			// condition. Without the dialog, the last condition is re-run, and nothing happens if
			// no query has been made yet.
			if(bShowDialog)
			{
				PP_MRPQc PP_MRPQcDialog=new PP_MRPQc();
				PP_MRPQcDialog.ShowDialog();
				if(PP_MRPQcDialog.QueryCondition!=null)
				{
					QueryCondition=PP_MRPQcDialog.QueryCondition;
					QueryOperation();
				}
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here after its condition has been read.
				PP_MRPQcDialog.Dispose();
			}
			else
			{
				if(QueryCondition !=null)
				{
					QueryOperation();
				}
			}
		}

		private void toolBarBase_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Separators have no Tag and are ignored here.
			if(e.Button.Tag == null)
				return;
			// Returns early when the permission check fails; only the Recover and Delive tags are
			// actually checked.
			if(!this.SecurityOperation(sender,e.Button.Tag.ToString()))
				return;
			switch(e.Button.Tag.ToString())
			{
				case "SelectAllButton":
					// Only acts when the grid's current row is a data row, below the fixed header
					// rows.
					if(gridQuery1.Row >= gridQuery1.Rows.Fixed)
						Select_ReCall_All(true);
					break;
				case "ReCallButton":
					if(gridQuery1.Row >= gridQuery1.Rows.Fixed)
						Select_ReCall_All(false);
					break;
				case "DeliveButton":
					RunButtonOperation(e.Button.Text);
					break;
				case "RecoverButton":
					RecoverButtonOperation(e.Button.Text);
					break;
				case "RefreshButton":
					QueryButtonOperation(false);
					break;
				case "QueryButton":
					QueryButtonOperation(true);
					break;
				// Opens the bill form for the current row and then refreshes the list at once; if
				// the bill form opens non-modally, the refresh runs while it is still open.
				case "ListButton":
					this.BrowseRowOperation(2,false);
					QueryButtonOperation(false);
					break;
				case "SysHelpButton":
					// Sends an F1 keystroke to the focused control, so help comes from whatever
					// handles F1.
					SendKeys.Send("{F1}");
					break;
				case "ExitButton":
					this.Close();
					break;
			}
		}

		private void PP_MRPList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.F:
					// Ctrl+F opens the query dialog, but only while BrowseButton is enabled.
					if ( (ModifierKeys & Keys.Control)  == Keys.Control )
					{
						if(this.BrowseButton.Enabled)
							QueryButtonOperation(true);
					}
					break;
			}
		}

		/// <summary>
		/// Writes the string "True" or null into "Select" for every data row. The string "True" is
		/// what RunButtonOperation, RecoverButtonOperation and the double-click toggle compare
		/// against.
		/// </summary>
		private void Select_ReCall_All(bool OperType)
		{
			for (int i=this.gridQuery1.Rows.Fixed;i<this.gridQuery1.Rows.Count;i++)
			{
				if(OperType)gridQuery1[i,"Select"]="True";
				else gridQuery1[i,"Select"]= null;	
				
			}
		}

		/// <summary>
		/// The request is the DataSet from CreatInDataSet("PP_MRP_Execute") plus two tables:
		/// OperationTable, with one row holding the user code and the current date, and
		/// ExecuteTable, with one PlanSumMainID per ticked row. For example, Select values "True",
		/// null and "True" give two ExecuteTable rows and a TempCount of 2.
		/// </summary>
		private void RunButtonOperation(string TypeName)
		{
			int TempCount=0;
			DataSet InDataSet=new ZENLEREX.Win.Common.AccessDataSet().CreatInDataSet("PP_MRP_Execute");
			DataTable OperationTable=new DataTable("OperationTable");
			OperationTable.Columns.Add("Maker");
			OperationTable.Columns.Add("Billdate");
			
			DataRow dr = OperationTable.NewRow();
			dr["Maker"]=ZENLEREX.Win.Common.StaticVariable.OperationUserCode.Trim();
			dr["Billdate"]=ZENLEREX.Win.Common.StaticVariable.NewDateTime ;
			OperationTable.Rows.Add(dr);
			InDataSet.Tables.Add(OperationTable);
			
			DataTable ExecuteTable=new DataTable("ExecuteTable");
			ExecuteTable.Columns.Add("PlanSumMainID");
			
			for (int i=this.gridQuery1.Rows.Fixed;i<this.gridQuery1.Rows.Count;i++)
			{
				if(gridQuery1[i,"Select"]!=null)
				{
					// A non-null value other than "True" is rewritten to false; null cells are
					// left alone.
					if(gridQuery1[i,"Select"].ToString()=="True")
					{
						dr = ExecuteTable.NewRow();
						dr["PlanSumMainID"] = gridQuery1[i,"PlanSumMainID"].ToString().Trim();
						ExecuteTable.Rows.Add(dr);
						TempCount++;
					}
					else gridQuery1[i,"Select"]= false;
				}
			}
			InDataSet.Tables.Add(ExecuteTable);



			// When nothing is ticked, an error is shown and nothing is sent to the server.
			if(TempCount==0)
			{
				ZENLEREX.Win.Common.MessageWindow.Show("请至少选择一条记录！",ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			else 
			{
				// Execute reports success through its return value. On failure, the message shown
				// is the first row of the "Exception" table in the returned DataSet.
				DataSet DataSetReturn;
				//******************************回传过程 and 格式检查
				if(ZENLEREX.Win.Common.StaticVariable.sZENLEREXWebService.Execute(InDataSet,out DataSetReturn)) 
				{
					InDataSet.Dispose();//返回true 关闭
					// Re-queries with the current condition so the grid reflects the server's
					// changes before the completion message appears.
					QueryOperation();//刷新

					// TypeName is the clicked button's text, so the message names the action that
					// ran.
					ZENLEREX.Win.Common.MessageWindow.Show(TypeName+"完成！",ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				else ZENLEREX.Win.Common.MessageWindow.Show(DataSetReturn.Tables["Exception"].Rows[0]["Message"].ToString().Trim(),ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);	
			}
		}

		/// <summary>
		/// Same flow as RunButtonOperation, but the request is "PP_MRP_Recover", OperationTable has
		/// no date column, and each ticked row also sends its PlanMainID.
		/// </summary>
		private void RecoverButtonOperation(string TypeName)
		{
			int TempCount=0;
			DataSet InDataSet=new ZENLEREX.Win.Common.AccessDataSet().CreatInDataSet("PP_MRP_Recover");
			DataTable OperationTable=new DataTable("OperationTable");
			OperationTable.Columns.Add("Maker");
			
			DataRow dr = OperationTable.NewRow();
			dr["Maker"]=ZENLEREX.Win.Common.StaticVariable.OperationUserCode.Trim();
			OperationTable.Rows.Add(dr);
			InDataSet.Tables.Add(OperationTable);
			
			DataTable ExecuteTable=new DataTable("ExecuteTable");
			ExecuteTable.Columns.Add("PlanSumMainID");
			ExecuteTable.Columns.Add("PlanMainID");
			for (int i=this.gridQuery1.Rows.Fixed;i<this.gridQuery1.Rows.Count;i++)
			{
				if(gridQuery1[i,"Select"]!=null)
				{
					if(gridQuery1[i,"Select"].ToString()=="True")
					{
						dr = ExecuteTable.NewRow();
						dr["PlanSumMainID"] = gridQuery1[i,"PlanSumMainID"].ToString().Trim();
						// A null PlanMainID cell is sent as 0 rather than left empty.
						if(gridQuery1[i,"PlanMainID"]==null)dr["PlanMainID"]=0;
						else dr["PlanMainID"] = gridQuery1[i,"PlanMainID"].ToString().Trim();
						ExecuteTable.Rows.Add(dr);
						TempCount++;
					}
					else gridQuery1[i,"Select"]= false;
				}
			}
			InDataSet.Tables.Add(ExecuteTable);



			if(TempCount==0)
			{
				ZENLEREX.Win.Common.MessageWindow.Show("请至少选择一条记录！",ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			else 
			{
				DataSet DataSetReturn;
				//******************************回传过程 and 格式检查
				if(ZENLEREX.Win.Common.StaticVariable.sZENLEREXWebService.Execute(InDataSet,out DataSetReturn)) 
				{
					InDataSet.Dispose();//返回true 关闭
					QueryOperation();//刷新
					ZENLEREX.Win.Common.MessageWindow.Show(TypeName+"完成！",ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				else ZENLEREX.Win.Common.MessageWindow.Show(DataSetReturn.Tables["Exception"].Rows[0]["Message"].ToString().Trim(),ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);	
			}
		}

		//查看明细
		private void MRPMxList()
		{
			string PlanSumMainID="",MaterialCode="",MaterialName="",Model="",PrimaryUnitName="";
			// Each of the five cells must be non-null, because ToString is called on each one.
			if(gridQuery1.Row>=gridQuery1.Rows.Fixed) 
			{
				PlanSumMainID=gridQuery1[gridQuery1.Row,"PlanSumMainID"].ToString().Trim();
				MaterialCode=gridQuery1[gridQuery1.Row,"MaterialCode"].ToString().Trim();
				MaterialName=gridQuery1[gridQuery1.Row,"MaterialName"].ToString().Trim();
				Model=gridQuery1[gridQuery1.Row,"Model"].ToString().Trim();
				PrimaryUnitName=gridQuery1[gridQuery1.Row,"PrimaryUnitName"].ToString().Trim();
				// The name and model are joined with a space, for example "Bolt" and "M8" give
				// "Bolt M8". That joined value is what both condition tables carry.
				MaterialName=MaterialName+" "+Model;
			}
			else 
			{
				ZENLEREX.Win.Common.MessageWindow.Show("网格当前行无数据！",ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// One condition row per field, each with the same DataType and QueryConnectionType
			// codes, wrapped in a new DataSet that becomes the detail window's QueryCondition.
			DataTable TempQueryCondition=new DataTable("QueryCondition");
			TempQueryCondition.Columns.Add("Name");
			TempQueryCondition.Columns.Add("Value");
			TempQueryCondition.Columns.Add("FieldName");
			TempQueryCondition.Columns.Add("DataType");
			TempQueryCondition.Columns.Add("QueryConnectionType");

			DataRow dr = TempQueryCondition.NewRow();
			dr["Name"]="PlanSumMainID";
			dr["Value"]=PlanSumMainID;
			dr["FieldName"]="PlanSumMainID";
			dr["DataType"]="0";
			dr["QueryConnectionType"]="3";
			TempQueryCondition.Rows.Add(dr);

			dr = TempQueryCondition.NewRow();
			dr["Name"]="MaterialCode";
			dr["Value"]=MaterialCode;
			dr["FieldName"]="MaterialCode";
			dr["DataType"]="0";
			dr["QueryConnectionType"]="3";
			TempQueryCondition.Rows.Add(dr);

			dr = TempQueryCondition.NewRow();
			dr["Name"]="MaterialName";
			dr["Value"]=MaterialName;
			dr["FieldName"]="MaterialName";
			dr["DataType"]="0";
			dr["QueryConnectionType"]="3";
			TempQueryCondition.Rows.Add(dr);

			dr = TempQueryCondition.NewRow();
			dr["Name"]="Model";
			dr["Value"]=Model;
			dr["FieldName"]="Model";
			dr["DataType"]="0";
			dr["QueryConnectionType"]="3";
			TempQueryCondition.Rows.Add(dr);

			dr = TempQueryCondition.NewRow();
			dr["Name"]="PrimaryUnitName";
			dr["Value"]=PrimaryUnitName;
			dr["FieldName"]="PrimaryUnitName";
			dr["DataType"]="0";
			dr["QueryConnectionType"]="3";
			TempQueryCondition.Rows.Add(dr);

			DataSet TempDataSet=new DataSet();
			TempDataSet.Tables.Add(TempQueryCondition);

			// Five rows, each with only one column filled and the other columns left null.
			DataTable TempQueryOtherCondition=new DataTable("QueryOtherCondition");
			TempQueryOtherCondition.Columns.Add("PlanSumMainID");
			TempQueryOtherCondition.Columns.Add("MaterialCode");
			TempQueryOtherCondition.Columns.Add("MaterialName");
			TempQueryOtherCondition.Columns.Add("Model");
			TempQueryOtherCondition.Columns.Add("PrimaryUnitName");

			dr = TempQueryOtherCondition.NewRow();
			dr["PlanSumMainID"]=PlanSumMainID;
			TempQueryOtherCondition.Rows.Add(dr);

			dr = TempQueryOtherCondition.NewRow();
			dr["MaterialCode"]=MaterialCode;
			TempQueryOtherCondition.Rows.Add(dr);
			dr = TempQueryOtherCondition.NewRow();
			dr["MaterialName"]=MaterialName;
			TempQueryOtherCondition.Rows.Add(dr);
			dr = TempQueryOtherCondition.NewRow();
			dr["Model"]=Model;
			TempQueryOtherCondition.Rows.Add(dr);
			dr = TempQueryOtherCondition.NewRow();
			dr["PrimaryUnitName"]=PrimaryUnitName;
			TempQueryOtherCondition.Rows.Add(dr);

			PP_MRPMxList PP_MRPMxListDialog=new PP_MRPMxList();
			PP_MRPMxListDialog.QueryCondition=TempDataSet;
			// The detail window receives a copy of the table, so it does not share rows with this
			// method's local table.
			PP_MRPMxListDialog.QueryOtherCondition=TempQueryOtherCondition.Copy();
			// Shown non-modally, so the list stays usable while the detail window is open.
			PP_MRPMxListDialog.Show();
		}

		//安全性设置
		private bool SecurityOperation(object sender,string KeyString)
		{
			// An empty or blank key always passes.
			if(KeyString.Trim()=="")return true;
			string MenuNoString="PP_MRPHandle_Exec";
			switch(KeyString)
			{
				case "RecoverButton":
				case "DeliveButton":
					// Recover and Delive share one permission key, so a user allowed one is
					// allowed both.
					return ZENLEREX.Win.Common.CommonFunction.Security(MenuNoString);
				default:
					return true;
			}
		}

		private void BrowseRowOperation(int OperationState,bool Copy)
		{
			// Does nothing when the grid has no data rows, when the cursor is in the header, or
			// when the key column named by BrowseQueryConditionColmnsCode (PlanSumMainID) is null
			// or "0".
			if(this.gridQuery1.Rows.Count==this.gridQuery1.Rows.Fixed)return;
			if(gridQuery1.Row<gridQuery1.Rows.Fixed)return;
			if(gridQuery1[gridQuery1.Row,this.BrowseQueryConditionColmnsCode]==null )return;
			if(gridQuery1[gridQuery1.Row,this.BrowseQueryConditionColmnsCode].ToString().Trim()=="0")return;
			// Refreshes BrowseRowQueryCondition before it is handed to the bill form below.
			UpdateBrowseRowQueryCondition();
			//因为是明细信息，所以一些信息不需要考虑

			PP_MRPBill PP_MRPBillDialog=new PP_MRPBill();
			PP_MRPBillDialog.Copy=Copy;
			PP_MRPBillDialog.QueryCondition=BrowseRowQueryCondition;
			// The bill form is always given OperationState 2, whatever value is passed in.
			PP_MRPBillDialog.OperationState=2;
			PP_MRPBillDialog.QueryData=QueryReturnTable;
			// Opens as an MDI child when this list has an MDI parent; otherwise it opens modally.
			if(this.MdiParent!=null)
			{
				PP_MRPBillDialog.MdiParent=this.MdiParent;
				PP_MRPBillDialog.Show();
			}
			else PP_MRPBillDialog.ShowDialog();
		}
		#endregion

		#region 控件事件
		private void PP_MRPList_Load(object sender, System.EventArgs e)
		{
		
		}

		
		/// <summary>
		/// On the "Select" column, a double-click toggles between "True" and null, and any other
		/// value becomes "True". On any other column of a data row, it opens the detail window.
		/// </summary>
		private void gridQuery1_DoubleClick(object sender, System.EventArgs e)
		{
			if(gridQuery1.Row >= gridQuery1.Rows.Fixed)
			{
				if(gridQuery1.Col ==this.gridQuery1.Cols["Select"].Index)
				{
					if(gridQuery1[gridQuery1.Row,"Select"]!=null)
					{
						if(gridQuery1[gridQuery1.Row,"Select"].ToString()=="True")
							gridQuery1[gridQuery1.Row,"Select"]=null;
						else gridQuery1[gridQuery1.Row,"Select"]="True";
					}
					else gridQuery1[gridQuery1.Row,"Select"]="True";
				}
				else MRPMxList();
			}
		}

		private void gridQuery1_Click(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}

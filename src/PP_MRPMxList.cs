/*
 * A list form for PP_MRPMx records, built on FrmList, that runs a server query as soon as it
 * loads. Only the help and exit buttons on the toolbar are visible. Before each query,
 * QueryButtonOperation adds a copy of the caller's QueryOtherCondition table to the inherited
 * QueryCondition set, hands that set to CommonProcess.BrowseRowData with TitleBar, and then calls
 * QueryOperation. The caller must set QueryOtherCondition before the form loads, because Load
 * triggers that copy.
 */
using System.Resources;
using System.ComponentModel;
using ZENLEREX.Win.Frm;
using ZENLEREX.Win.UserControl.GridQuery;
using C1.Win.C1FlexGrid;
using System.Windows.Forms;
using System.Data;
using System;
using System.Drawing;


namespace ZENLEREX.Client.PP
{
	// <summary>
	// 数据表PP_MRPMxList的列表窗体
	// </summary>
	public class PP_MRPMxList : FrmList
	{
        /// <summary>
        /// These buttons are added to toolBarBase in InitializeComponent, and their Tag strings are
        /// what toolBarBase_ButtonClick switches on.
        /// </summary>
        private ToolBarButton AddButton;
        private ToolBarButton ExitButton;
        private ToolBarButton CopyButton;
        private ToolBarButton RefreshButton;
        private ToolBarButton SysHelpButton;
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
        private System.Windows.Forms.ToolBarButton QueryButton;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the table passed in through QueryOtherCondition. It is read only while
        /// QueryCondition has no table named "QueryOtherCondition", and calling Copy on it while it
        /// is null throws a NullReferenceException.
        /// </summary>
        private System.Data.DataTable _QueryOtherCondition=null;
		public PP_MRPMxList()
		{
			// 
			// Required for Windows Form Designer support
			//
			
			InitializeComponent();
		}

		// <summary>
		// Clean up any resources being used.
		// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit dispose, not when called from
			// the finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PP_MRPMxList));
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
            this.gridQuery1.Name = "gridQuery1";
            this.gridQuery1.Rows.Count = 2;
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
            this.imageListBase.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBase.ImageStream")));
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
            this.toolBarButton5.Visible = false;
            // 
            // RefreshButton
            // 
            this.RefreshButton.ImageIndex = 8;
            this.RefreshButton.Tag = "RefreshButton";
            this.RefreshButton.Text = "刷新";
            this.RefreshButton.ToolTipText = "刷新当前表格内容";
            this.RefreshButton.Visible = false;
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton4.Visible = false;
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
            this.SelectAllButton.Visible = false;
            // 
            // ReCallButton
            // 
            this.ReCallButton.ImageIndex = 12;
            this.ReCallButton.Tag = "ReCallButton";
            this.ReCallButton.Text = "全消";
            this.ReCallButton.Visible = false;
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton2.Visible = false;
            // 
            // DeliveButton
            // 
            this.DeliveButton.ImageIndex = 14;
            this.DeliveButton.Tag = "DeliveButton";
            this.DeliveButton.Text = "生成";
            this.DeliveButton.Visible = false;
            // 
            // QueryButton
            // 
            this.QueryButton.ImageIndex = 11;
            this.QueryButton.Tag = "QueryButton";
            this.QueryButton.Text = "查询";
            this.QueryButton.ToolTipText = "查询(Ctrl+F)";
            this.QueryButton.Visible = false;
            // 
            // RecoverButton
            // 
            this.RecoverButton.ImageIndex = 16;
            this.RecoverButton.Text = "恢复";
            this.RecoverButton.Visible = false;
            // 
            // ListButton
            // 
            this.ListButton.ImageIndex = 15;
            this.ListButton.Text = "明细";
            this.ListButton.Visible = false;
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton1.Visible = false;
            // 
            // PP_MRPMxList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BrowseQueryConditionColmnsCode = "PlanSumMainID";
            this.ClientSize = new System.Drawing.Size(592, 323);
            this.InputControlsStylesCode = "PP_MRPMxList";
            this.Name = "PP_MRPMxList";
            this.QueryReturnTableName = "ReturnTable";
            this.ServerQueryOperationObjectCode = "PP_MRPMx_Query";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PP_MRPMxList_KeyDown);
            this.Load += new System.EventHandler(this.PP_MRPMxList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.BrowseRowQueryCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridQuery1)).EndInit();

        }
        #endregion

		

			
		#region 执行查询
		// <summary>
		// 执行查询
		// </summary>
		private void QueryButtonOperation(bool bShowDialog)
		{
            // The table is added only on the first query. Later calls, such as from Refresh, reuse
            // the copy already in QueryCondition, so changing QueryOtherCondition after the first
            // query has no effect here.
            if (this.QueryCondition.Tables["QueryOtherCondition"] == null)
            {
                // A copy is added because a DataTable can belong to only one DataSet at a time.
                // This also keeps the caller's table out of QueryCondition.
                // The copy takes the name "QueryOtherCondition", whatever the caller's table is called.
                System.Data.DataTable OtherCondition = _QueryOtherCondition.Copy();
                OtherCondition.TableName = "QueryOtherCondition";
                this.QueryCondition.Tables.Add(OtherCondition);
            }
            if (QueryCondition != null)
            {
               
                    CommonProcess CP = new CommonProcess();
                    CP.BrowseRowData(this.TitleBar, "QueryCondition", QueryCondition);
                    // Runs only after the condition set has been passed to BrowseRowData, so the
                    // query sees the added table.
                    this.QueryOperation();
                
            }
        }
        #endregion

		#region 窗体控件鼠标、键盘事件处理方法集
		// <summary>
		// 出发工具栏的toolBarBase按钮的鼠标点击消息
		// </summary>  
		private void toolBarBase_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
            // Buttons without a Tag are ignored, which covers the separators, RecoverButton and
            // ListButton.
            if (e.Button.Tag == null)
                return;
            {
                // Only four tags are handled; any other tagged button falls to the default branch
                // and does nothing.
                switch (e.Button.Tag.ToString())
                {
                    case "RefreshButton":
                        //刷新：只刷新当前参数，不改变查询条件
                        this.QueryButtonOperation(false);
                        break;
                    case "SysHelpButton":
                        // Help is reached by sending F1 to the active window, the same path as
                        // pressing the key.
                        SendKeys.Send("{F1}");
                        break;
                    case "ExitButton":
                        this.Close();
                        break;
                    case "QueryButton":
                        this.QueryButtonOperation(true);
                        break;
                    default:
                        break;
                }
            }
		}
		// <summary>
		// 捕获窗体的按键消息
		// </summary>
		private void PP_MRPMxList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            // Escape is the only key handled; it closes the form.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;
                default:
                    break;
            }
		}
		#endregion

		#region 窗体Load事件处理方法
		// <summary>
		// 装载窗体时出发的事件处理方法，完成数据初始化
		// </summary>
		private void PP_MRPMxList_Load(object sender, System.EventArgs e)
		{
			// The query runs here once, and a second time when ShowFormQuery is false.
			this.QueryButtonOperation(true);
            if (ShowFormQuery)
                return;
            else
                this.QueryButtonOperation(true);

		}
		#endregion
		/// <summary>
		/// 查询附加条件，以传入值为条件
		/// </summary>
		public System.Data.DataTable QueryOtherCondition
        {
            // The getter returns the stored reference itself, not a copy.
            get { return _QueryOtherCondition; }
            set { _QueryOtherCondition = value; }
        }
	}
}

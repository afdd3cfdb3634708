/*
 * Queries the summary list and checks its grid, the query dialog, the F1 help, and the generate
 * and recover actions on ticked rows. Rows are ticked by double-clicking their Select cell. Each
 * action's outcome is read from the message boxes the Ui timer records and from the PlanMainID
 * column, which holds a summary's plan or null when it has none.
 */
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;

namespace ZENLEREX.Client.PP.Tests
{
	public class ListTests
	{
		[Fact]
		public void QueryFillsTheListWithMatchingSummariesUnderTheStyleCaptions()
		{
			using (Ui Ui = new Ui())
			{
				C1FlexGrid Grid = Ui.Grid(Ui.QueriedList("M001"));
				// One fixed header row plus the two summaries of material M001.
				Assert.Equal(3, Grid.Rows.Count);
				Assert.Equal("MRP202611001", Grid[1, "PlanSumCode"]);
				Assert.Equal("MRP202612002", Grid[2, "PlanSumCode"]);
				DataGridView Cells = (DataGridView)Grid.Controls[0];
				Assert.Equal("物料编码", Cells.Columns["MaterialCode"].HeaderText);
				Assert.False(Cells.Columns["PlanSumMainID"].Visible);
			}
		}

		[Fact]
		public void QueryDialogKeepsABadDateOpenResetsInputsAndCancelKeepsTheList()
		{
			using (Ui Ui = new Ui())
			{
				PP_MRPList List = Ui.QueriedList("M001");
				bool StayedOpen = false;
				string Reset = null;
				Ui.When<PP_MRPQc>(Dialog =>
				{
					// An impossible date must keep the dialog open and raise one message.
					Dialog.Controls.Find("BillDateFrom", true)[0].Text = "2026-13-45";
					Ui.Button(Dialog, "确定").PerformClick();
					StayedOpen = Dialog.Visible;
					Ui.Button(Dialog, "默认").PerformClick();
					Reset = Dialog.Controls.Find("BillDateFrom", true)[0].Text;
					// Closing instead of confirming leaves the earlier M001 result in the list.
					Dialog.Close();
				});
				Ui.Click(List, "QueryButton");
				Assert.Equal(new[] { "日期从必须是日期！" }, Ui.Messages);
				Assert.True(StayedOpen);
				Assert.Equal("", Reset);
				Assert.Equal(3, Ui.Grid(List).Rows.Count);
			}
		}

		[Fact]
		public void HelpListsTheVisibleButtonsWithTheirTips()
		{
			using (Ui Ui = new Ui())
			{
				Ui.Key(Ui.QueriedList(), Keys.F1);
				Assert.Contains("查询：查询(Ctrl+F)", Ui.Messages[0]);
				// Only visible buttons are listed, so the add button's caption is absent.
				Assert.DoesNotContain("新增", Ui.Messages[0]);
			}
		}

		[Fact]
		public void GenerateMakesAPlanForEachTickedSummary()
		{
			using (Ui Ui = new Ui())
			{
				PP_MRPList List = Ui.QueriedList();
				Ui.DoubleClick(Ui.Grid(List), 1, "Select");
				Ui.DoubleClick(Ui.Grid(List), 2, "Select");
				Ui.Click(List, "DeliveButton");
				Assert.Equal(new[] { "生成完成！" }, Ui.Messages);
				C1FlexGrid Grid = Ui.Grid(List);
				// Summaries 1 and 2 get plans 2 and 3, next to the plan 1 that summary 3 already
				// has; summary 5 was not ticked.
				Assert.Equal("2", Grid[Ui.RowOf(Grid, "PlanSumMainID", "1"), "PlanMainID"]);
				Assert.Equal("3", Grid[Ui.RowOf(Grid, "PlanSumMainID", "2"), "PlanMainID"]);
				Assert.Null(Grid[Ui.RowOf(Grid, "PlanSumMainID", "5"), "PlanMainID"]);
			}
		}

		[Fact]
		public void RecoverRemovesThePlanOfTheTickedSummary()
		{
			using (Ui Ui = new Ui())
			{
				PP_MRPList List = Ui.QueriedList();
				C1FlexGrid Grid = Ui.Grid(List);
				Ui.DoubleClick(Grid, Ui.RowOf(Grid, "PlanSumMainID", "3"), "Select");
				Ui.Click(List, "RecoverButton");
				Assert.Equal(new[] { "恢复完成！" }, Ui.Messages);
				Assert.Null(Grid[Ui.RowOf(Grid, "PlanSumMainID", "3"), "PlanMainID"]);
			}
		}

		[Fact]
		public void GenerateRefusesNoTickedRowAndASummaryThatHasItsPlan()
		{
			using (Ui Ui = new Ui())
			{
				PP_MRPList List = Ui.QueriedList();
				C1FlexGrid Grid = Ui.Grid(List);
				// A second double-click unticks the row, so nothing is ticked.
				Ui.DoubleClick(Grid, 1, "Select");
				Ui.DoubleClick(Grid, 1, "Select");
				Ui.Click(List, "DeliveButton");
				// Only moves the cursor onto the Select cell; it does not tick it.
				Ui.Select(Grid, 1, "Select");
				Ui.Click(List, "SelectAllButton");
				// With every row ticked, summary 3's existing plan refuses the whole batch, so
				// summary 1, also ticked, still has no plan afterwards.
				Ui.Click(List, "DeliveButton");
				// Unticks all rows again, as the third message shows.
				Ui.Click(List, "ReCallButton");
				Ui.Click(List, "DeliveButton");
				Assert.Equal(new[] { "请至少选择一条记录！", "MRP汇总单 MRP202611003 已生成采购计划！", "请至少选择一条记录！" }, Ui.Messages);
				Assert.Null(Grid[Ui.RowOf(Grid, "PlanSumMainID", "1"), "PlanMainID"]);
			}
		}

		[Fact]
		public void AUserWithoutTheRightCannotGenerateOrRecover()
		{
			using (Ui Ui = new Ui("002"))
			{
				PP_MRPList List = Ui.QueriedList();
				C1FlexGrid Grid = Ui.Grid(List);
				Ui.DoubleClick(Grid, Ui.RowOf(Grid, "PlanSumMainID", "1"), "Select");
				Ui.DoubleClick(Grid, Ui.RowOf(Grid, "PlanSumMainID", "3"), "Select");
				Ui.Click(List, "DeliveButton");
				Ui.Click(List, "RecoverButton");
				Assert.Equal(new[] { "当前用户没有此操作的权限！", "当前用户没有此操作的权限！" }, Ui.Messages);
				// Reloads from the server to show that neither action changed any data.
				Ui.Click(List, "RefreshButton");
				Assert.Null(Grid[Ui.RowOf(Grid, "PlanSumMainID", "1"), "PlanMainID"]);
				Assert.Equal("1", Grid[Ui.RowOf(Grid, "PlanSumMainID", "3"), "PlanMainID"]);
			}
		}
	}
}

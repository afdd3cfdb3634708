/*
 * Opens the detail list of a summary, either by double-clicking a list row or by handing it
 * conditions directly. It then checks the rows the detail loads, its title bar and its Escape key.
 * The detail opens without blocking, so it is fetched from the open forms.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;

namespace ZENLEREX.Client.PP.Tests
{
	public class MxListTests
	{
		private static PP_MRPMxList OpenDetail(C1FlexGrid Grid, int Row)
		{
			Ui.DoubleClick(Grid, Row, "MaterialName");
			// Takes the newest detail list, since each double-click opens another one.
			return Application.OpenForms.OfType<PP_MRPMxList>().Last();
		}

		[Fact]
		public void DoubleClickOutsideSelectOpensTheDetailsOfThatRow()
		{
			using (Ui Ui = new Ui())
			{
				C1FlexGrid Grid = Ui.Grid(Ui.QueriedList());
				C1FlexGrid First = Ui.Grid(OpenDetail(Grid, 1));
				C1FlexGrid Second = Ui.Grid(OpenDetail(Grid, 2));
				Assert.Equal(3, First.Rows.Count);
				Assert.Equal("SO2026-0101", First[1, "SourceBillCode"]);
				Assert.Equal("SO2026-0107", First[2, "SourceBillCode"]);
				Assert.Equal(2, Second.Rows.Count);
				Assert.Equal("800", Second[1, "Quantity"]);
				// Double-clicking outside the Select column leaves the row unticked.
				Assert.Null(Grid[1, "Select"]);
			}
		}

		[Fact]
		public void ACallersTableUnderAnotherNameIsSentOnEveryQuery()
		{
			using (Ui Ui = new Ui())
			{
				DataSet Condition = new DataSet();
				Condition.Tables.Add("QueryCondition").Columns.AddRange(new[] { new DataColumn("Name"), new DataColumn("Value") });
				DataTable Other = new DataTable("Other");
				Other.Columns.Add("PlanSumMainID");
				Other.Rows.Add(new object[] { "1" });
				PP_MRPMxList Detail = new PP_MRPMxList();
				Detail.QueryCondition = Condition;
				// The condition table is named Other rather than QueryCondition, yet the refresh
				// still filters to summary 1's two lines with no message.
				Detail.QueryOtherCondition = Other;
				Detail.Show();
				Ui.Click(Detail, "RefreshButton");
				Assert.Equal(3, Ui.Grid(Detail).Rows.Count);
				Assert.Empty(Ui.Messages);
			}
		}

		[Fact]
		public void DetailTitleBarShowsTheRowsConditions()
		{
			using (Ui Ui = new Ui())
			{
				PP_MRPMxList Detail = OpenDetail(Ui.Grid(Ui.QueriedList()), 1);
				// TitleBar is a private field of FrmList, read by reflection.
				Label TitleBar = (Label)typeof(ZENLEREX.Win.Frm.FrmList).GetField("TitleBar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Detail);
				Assert.Equal("PlanSumMainID：1    MaterialCode：M001    MaterialName：螺栓 M8    Model：M8    PrimaryUnitName：个", TitleBar.Text);
				Ui.Key(Detail, Keys.Escape);
				Assert.False(Detail.Visible);
			}
		}
	}
}

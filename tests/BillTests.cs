/*
 * Opens a bill from the queried list and drives it in a handler that the Ui timer runs once the
 * bill shows, storing what it sees in locals that are asserted after the list's click returns. The
 * tests cover row navigation, a saved edit shown back in the list, and failed saves that keep the
 * edit state.
 */
using System.Collections.Generic;
using Xunit;
using ZENLEREX.Win.UserControl.InputText;

namespace ZENLEREX.Client.PP.Tests
{
	public class BillTests
	{
		private static string Code(PP_MRPBill Bill)
		{
			// Reads the summary code of the row the bill currently shows.
			return Bill.FindControl("PlanSumCode").Text;
		}

		[Fact]
		public void BillBrowsesMovesThroughTheListAndSavesAnEdit()
		{
			using (Ui Ui = new Ui())
			{
				PP_MRPList List = Ui.QueriedList();
				Ui.Select(Ui.Grid(List), 1, "MaterialName");
				List<string> Seen = new List<string>();
				bool Editable = false;
				int StateAfterSave = -1;
				Ui.When<PP_MRPBill>(Bill =>
				{
					Seen.Add(Code(Bill));
					// From row 1, down goes to the second row, end to the last, top one row up
					// from there, and head back to the first, giving the five codes asserted
					// below.
					foreach (string Button in new[] { "DownRowButton", "EndRowButton", "TopRowButton", "HeadRowButton" })
					{
						Ui.Click(Bill, Button);
						Seen.Add(Code(Bill));
					}
					Ui.Click(Bill, "UpdateButton");
					Editable = !((InputText)Bill.FindControl("Quantity")).ReadOnly;
					Bill.FindControl("Quantity").Text = "1300";
					Ui.Click(Bill, "SaveButton");
					StateAfterSave = Bill.OperationState;
					Ui.Click(Bill, "ExitButton");
				});
				// The handler is registered before this click because the click opens the bill;
				// the asserts count on the handler having run by the time the click returns.
				Ui.Click(List, "ListButton");
				Assert.Equal(new[] { "MRP202611001", "MRP202611002", "MRP202612002", "MRP202612001", "MRP202611001" }, Seen);
				Assert.True(Editable);
				Assert.Equal(2, StateAfterSave);
				Assert.Empty(Ui.Messages);
				Assert.Equal("1300", Ui.Grid(List)[1, "Quantity"]);
			}
		}

		[Fact]
		public void BillStaysOnTheFirstAndLastRowPastTheEnds()
		{
			using (Ui Ui = new Ui())
			{
				PP_MRPList List = Ui.QueriedList();
				Ui.Select(Ui.Grid(List), 1, "MaterialName");
				List<string> Seen = new List<string>();
				Ui.When<PP_MRPBill>(Bill =>
				{
					Ui.Click(Bill, "TopRowButton");
					Seen.Add(Code(Bill));
					Ui.Click(Bill, "EndRowButton");
					// On the last row, down keeps the bill where it is, as top does on the first
					// row.
					Ui.Click(Bill, "DownRowButton");
					Seen.Add(Code(Bill));
					Bill.Close();
				});
				Ui.Click(List, "ListButton");
				Assert.Equal(new[] { "MRP202611001", "MRP202612002" }, Seen);
			}
		}

		[Fact]
		public void BillKeepsTheEditStateOnABadQuantityAndOnTheServersRefusal()
		{
			using (Ui Ui = new Ui())
			{
				PP_MRPList List = Ui.QueriedList();
				Ui.Select(Ui.Grid(List), 4, "MaterialName");
				List<object> Seen = new List<object>();
				Ui.When<PP_MRPBill>(Bill =>
				{
					Seen.Add(Bill.FindControl("CheckerName").Text);
					Ui.Click(Bill, "UpdateButton");
					Bill.FindControl("Quantity").Text = "abc";
					// Row 4 is MRP202612001, which the server refuses to change; this save fails
					// the number check, the next one fails at the server, and the state stays 1
					// after both.
					Ui.Click(Bill, "SaveButton");
					Seen.Add(Bill.OperationState);
					Bill.FindControl("Quantity").Text = "50";
					Ui.Click(Bill, "SaveButton");
					Seen.Add(Bill.OperationState);
					Ui.Click(Bill, "QuitButton");
					// Quitting the edit puts the stored quantity back.
					Seen.Add(Bill.FindControl("Quantity").Text);
					Bill.Close();
				});
				Ui.Click(List, "ListButton");
				Assert.Equal(new object[] { "张三", 1, 1, "40" }, Seen);
				Assert.Equal(new[] { "数量必须是数字！", "MRP汇总单 MRP202612001 已审核，不能修改或删除！" }, Ui.Messages);
			}
		}
	}
}

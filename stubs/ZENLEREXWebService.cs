// Stand-in for the application server behind StaticVariable.sZENLEREXWebService: one in-process
// class that runs each operation of Execute on the data of one XML file (stubs/ServerData.xml),
// kept in memory and never written back. A refused operation changes nothing and answers false,
// with the table "Exception" (Message) as the first table of its result.
using System;
using System.Data;

namespace ZENLEREX.WebService
{
	public class ZENLEREXWebService
	{
		private DataSet Data = new DataSet();

		public ZENLEREXWebService(string DataFile)
		{
			Data.ReadXml(DataFile);
			Data.AcceptChanges();
		}

		public bool Execute(DataSet Request, out DataSet Result)
		{
			Result = new DataSet("Result");
			try
			{
				string ObjectCode = Request.Tables["OperationObject"].Rows[0]["ObjectCode"].ToString();
				switch (ObjectCode)
				{
					case "PP_MRP_ConditionQuery":
						Result.Tables.Add(ConditionQuery(Request.Tables["QueryCondition"]));
						break;
					case "PP_MRPMx_Query":
						Result.Tables.Add(DetailQuery(Request.Tables["QueryOtherCondition"]));
						break;
					case "PP_MRP_QueryOne":
						Result.Tables.Add(QueryOne(KeySummary(Request)));
						break;
					case "PP_MRP_Insert":
						Insert(Request.Tables["BillData"].Rows[0]);
						break;
					case "PP_MRP_Update":
						Update(Request.Tables["BillData"].Rows[0]);
						break;
					case "PP_MRP_Delete":
						Delete(KeySummary(Request));
						break;
					case "PP_MRP_Check":
						Check(KeySummary(Request), Request.Tables["QueryCondition"]);
						break;
					case "PP_MRP_AbandonCheck":
						AbandonCheck(KeySummary(Request));
						break;
					case "PP_MRP_Execute":
						Generate(Request.Tables["OperationTable"].Rows[0], Request.Tables["ExecuteTable"]);
						break;
					case "PP_MRP_Recover":
						Recover(Request.Tables["ExecuteTable"]);
						break;
					case "Sys_Security":
						Security(Request.Tables["SecurityTable"].Rows[0]);
						break;
					case "Sys_GetBillIdCode":
						Result.Tables.Add(GetBillIdCode(Request.Tables["BillIdCode"].Rows[0]));
						break;
					default:
						throw new ApplicationException("服务器不支持操作 " + ObjectCode + "！");
				}
				Data.AcceptChanges();
				return true;
			}
			catch (Exception Error)
			{
				Data.RejectChanges();
				Result = new DataSet("Result");
				DataTable Exception = Result.Tables.Add("Exception");
				Exception.Columns.Add("Message");
				Exception.Rows.Add(new object[] { Error.Message });
				return false;
			}
		}

		private DataRow[] Rows(string TableName)
		{
			return Data.Tables[TableName].Select();
		}

		private static string Value(DataRow Row, string ColumnName)
		{
			return Row.Table.Columns.Contains(ColumnName) ? Row[ColumnName].ToString().Trim() : "";
		}

		/// <summary>The value of the Name/Value row with this name, or "".</summary>
		private static string ConditionValue(DataTable Conditions, string Name)
		{
			foreach (DataRow Row in Conditions.Rows)
			{
				if (Value(Row, "Name") == Name)
					return Value(Row, "Value");
			}
			return "";
		}

		private DataRow FindRow(string TableName, string ColumnName, string Key)
		{
			foreach (DataRow Row in Rows(TableName))
			{
				if (Value(Row, ColumnName) == Key)
					return Row;
			}
			return null;
		}

		private DataRow FindSummary(string PlanSumMainID)
		{
			DataRow Summary = FindRow("PP_MRP", "PlanSumMainID", PlanSumMainID);
			if (Summary == null)
				throw new ApplicationException("MRP汇总单 " + PlanSumMainID + " 不存在！");
			return Summary;
		}

		private DataRow KeySummary(DataSet Request)
		{
			return FindSummary(ConditionValue(Request.Tables["QueryCondition"], "PlanSumMainID"));
		}

		private int NextId(string TableName, string ColumnName)
		{
			int Max = 0;
			foreach (DataRow Row in Rows(TableName))
			{
				Max = Math.Max(Max, int.Parse(Value(Row, ColumnName)));
			}
			return Max + 1;
		}

		/// <summary>Conditions of Name, Value, FieldName, DataType (0 text, 1 number, 2 date) and
		/// QueryConnectionType (0 contains, 1 &gt;=, 2 &lt;=, 3 =), compared in code.</summary>
		private static bool Match(DataRow Row, DataTable Conditions)
		{
			foreach (DataRow Condition in Conditions.Rows)
			{
				string Cell = Value(Row, Value(Condition, "FieldName"));
				string Wanted = Value(Condition, "Value");
				string DataType = Value(Condition, "DataType");
				int Compare;
				if (DataType == "1")
					Compare = Cell == "" ? -1 : decimal.Parse(Cell).CompareTo(decimal.Parse(Wanted));
				else if (DataType == "2")
					Compare = Cell == "" ? -1 : DateTime.Parse(Cell).Date.CompareTo(DateTime.Parse(Wanted).Date);
				else
					Compare = string.CompareOrdinal(Cell, Wanted);
				switch (Value(Condition, "QueryConnectionType"))
				{
					case "0":
						if (Cell.IndexOf(Wanted, StringComparison.OrdinalIgnoreCase) < 0)
							return false;
						break;
					case "1":
						if (Compare < 0)
							return false;
						break;
					case "2":
						if (Compare > 0)
							return false;
						break;
					default:
						if (Compare != 0)
							return false;
						break;
				}
			}
			return true;
		}

		private DataTable ConditionQuery(DataTable Conditions)
		{
			DataTable ReturnTable = Data.Tables["PP_MRP"].Clone();
			ReturnTable.TableName = "ReturnTable";
			foreach (DataRow Row in Rows("PP_MRP"))
			{
				if (Match(Row, Conditions))
					ReturnTable.ImportRow(Row);
			}
			ReturnTable.Columns.Add("Select").SetOrdinal(0);
			return ReturnTable;
		}

		/// <summary>The detail rows of the summary named by the first PlanSumMainID of the conditions.</summary>
		private DataTable DetailQuery(DataTable OtherConditions)
		{
			string PlanSumMainID = "";
			foreach (DataRow Row in OtherConditions.Rows)
			{
				if (PlanSumMainID == "")
					PlanSumMainID = Value(Row, "PlanSumMainID");
			}
			DataTable ReturnTable = Data.Tables["PP_MRPMx"].Clone();
			ReturnTable.TableName = "ReturnTable";
			foreach (DataRow Row in Rows("PP_MRPMx"))
			{
				if (Value(Row, "PlanSumMainID") == PlanSumMainID)
					ReturnTable.ImportRow(Row);
			}
			return ReturnTable;
		}

		private DataTable QueryOne(DataRow Summary)
		{
			DataTable ReturnTable = Summary.Table.Clone();
			ReturnTable.TableName = "ReturnTable";
			ReturnTable.ImportRow(Summary);
			ReturnTable.Columns.Add("CheckerName");
			DataRow Checker = FindRow("Sys_User", "UserCode", Value(Summary, "Checker"));
			if (Checker != null)
				ReturnTable.Rows[0]["CheckerName"] = Checker["UserName"];
			return ReturnTable;
		}

		/// <summary>Copies the bill's fields that the summary has; an empty field becomes null.</summary>
		private static void CopyBill(DataRow Bill, DataRow Summary)
		{
			foreach (DataColumn Column in Bill.Table.Columns)
			{
				if (Summary.Table.Columns.Contains(Column.ColumnName))
					Summary[Column.ColumnName] = Value(Bill, Column.ColumnName) == "" ? (object)DBNull.Value : Value(Bill, Column.ColumnName);
			}
		}

		private void Insert(DataRow Bill)
		{
			if (FindRow("PP_MRP", "PlanSumMainID", Value(Bill, "PlanSumMainID")) != null)
				throw new ApplicationException("MRP汇总单 " + Value(Bill, "PlanSumMainID") + " 已存在！");
			DataRow Summary = Data.Tables["PP_MRP"].NewRow();
			CopyBill(Bill, Summary);
			Data.Tables["PP_MRP"].Rows.Add(Summary);
		}

		private void Update(DataRow Bill)
		{
			DataRow Summary = FindSummary(Value(Bill, "PlanSumMainID"));
			RefuseChecked(Summary);
			CopyBill(Bill, Summary);
		}

		private static void RefuseChecked(DataRow Summary)
		{
			if (Value(Summary, "Checker") != "")
				throw new ApplicationException("MRP汇总单 " + Value(Summary, "PlanSumCode") + " 已审核，不能修改或删除！");
		}

		private static void RefusePlanned(DataRow Summary)
		{
			if (Value(Summary, "PlanMainID") != "")
				throw new ApplicationException("MRP汇总单 " + Value(Summary, "PlanSumCode") + " 已生成采购计划！");
		}

		private void Delete(DataRow Summary)
		{
			RefuseChecked(Summary);
			RefusePlanned(Summary);
			Summary.Delete();
		}

		private void Check(DataRow Summary, DataTable Conditions)
		{
			RefuseChecked(Summary);
			Summary["Checker"] = ConditionValue(Conditions, "Checker");
			Summary["CheckDate"] = ConditionValue(Conditions, "CheckDate");
		}

		private void AbandonCheck(DataRow Summary)
		{
			if (Value(Summary, "Checker") == "")
				throw new ApplicationException("MRP汇总单 " + Value(Summary, "PlanSumCode") + " 尚未审核！");
			Summary["Checker"] = DBNull.Value;
			Summary["CheckDate"] = DBNull.Value;
		}

		/// <summary>One purchase plan for each summary, its id recorded in the summary's PlanMainID.</summary>
		private void Generate(DataRow Operation, DataTable Summaries)
		{
			DataTable Plans = Data.Tables["PU_Plan"];
			foreach (DataRow Item in Summaries.Rows)
			{
				DataRow Summary = FindSummary(Value(Item, "PlanSumMainID"));
				RefusePlanned(Summary);
				DataRow Plan = Plans.NewRow();
				Plan["PlanMainID"] = NextId("PU_Plan", "PlanMainID").ToString();
				Plan["PlanSumMainID"] = Summary["PlanSumMainID"];
				Plan["Maker"] = Value(Operation, "Maker");
				Plan["BillDate"] = Value(Operation, "Billdate");
				Plan["MaterialCode"] = Summary["MaterialCode"];
				Plan["Quantity"] = Summary["Quantity"];
				Plans.Rows.Add(Plan);
				Summary["PlanMainID"] = Plan["PlanMainID"];
			}
		}

		private void Recover(DataTable Summaries)
		{
			foreach (DataRow Item in Summaries.Rows)
			{
				DataRow Summary = FindSummary(Value(Item, "PlanSumMainID"));
				if (Value(Summary, "PlanMainID") == "")
					throw new ApplicationException("MRP汇总单 " + Value(Summary, "PlanSumCode") + " 尚未生成采购计划！");
				FindRow("PU_Plan", "PlanMainID", Value(Summary, "PlanMainID")).Delete();
				Summary["PlanMainID"] = DBNull.Value;
			}
		}

		private void Security(DataRow Request)
		{
			foreach (DataRow Right in Rows("Sys_UserRight"))
			{
				if (Value(Right, "UserCode") == Value(Request, "UserCode") && Value(Right, "MenuNo") == Value(Request, "MenuNo"))
					return;
			}
			throw new ApplicationException("当前用户没有此操作的权限！");
		}

		/// <summary>The next id of the bill's table, and its code: prefix, year and month of the bill date, id.</summary>
		private DataTable GetBillIdCode(DataRow Request)
		{
			DataRow Number = FindRow("Sys_BillIdNumber", "BillIdNumber", Value(Request, "BillIdNumber"));
			if (Number == null)
				throw new ApplicationException("单据类型 " + Value(Request, "BillIdNumber") + " 不存在！");
			DateTime BillDate;
			if (!DateTime.TryParse(Value(Request, "BillDate"), out BillDate))
				BillDate = DateTime.Now;
			int BillId = NextId(Value(Number, "TableName"), Value(Number, "IdField"));
			DataTable ReturnTable = new DataTable("BillIdCode");
			ReturnTable.Columns.Add("BillId");
			ReturnTable.Columns.Add("BillCode");
			ReturnTable.Rows.Add(new object[] { BillId.ToString(), Value(Number, "Prefix") + BillDate.ToString("yyyyMM") + BillId.ToString("000") });
			return ReturnTable;
		}
	}
}

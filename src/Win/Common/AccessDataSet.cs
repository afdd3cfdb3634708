/*
 * Builds request DataSets for the application server. Each request starts with an OperationObject
 * table holding one row with the operation code. Execute appends copies of the caller's tables and
 * passes the set to StaticVariable.sZENLEREXWebService. When a call fails, callers read the
 * server's text from the result's Exception table through ExceptionMessage.
 */
using System.Collections;
using System.Data;

namespace ZENLEREX.Win.Common
{
	/// <summary>
	/// 与应用服务器交换的数据集
	/// </summary>
	public class AccessDataSet
	{
		/// <summary>
		/// 建立请求数据集，OperationObject 表指明服务器操作
		/// </summary>
		public DataSet CreatInDataSet(string ObjectCode)
		{
			DataSet InDataSet = new DataSet("InDataSet");
			DataTable ObjectTable = InDataSet.Tables.Add("OperationObject");
			ObjectTable.Columns.Add("ObjectCode");
			ObjectTable.Rows.Add(new object[] { ObjectCode });
			return InDataSet;
		}

		/// <summary>
		/// 以各表的副本建立请求并交给应用服务器执行
		/// </summary>
		public bool Execute(string ObjectCode, IEnumerable Tables, out DataSet OutDataSet)
		{
			DataSet InDataSet = CreatInDataSet(ObjectCode);
			foreach (DataTable Table in Tables)
			{
				// A DataTable can belong to only one DataSet, so the copy lets tables that already
				// sit in the caller's DataSet be sent without being moved.
				InDataSet.Tables.Add(Table.Copy());
			}
			return StaticVariable.sZENLEREXWebService.Execute(InDataSet, out OutDataSet);
		}

		/// <summary>
		/// 服务器返回的错误信息
		/// </summary>
		public static string ExceptionMessage(DataSet OutDataSet)
		{
			// Expects the Exception table and its first row to be present, as they are on a failed
			// Execute.
			return OutDataSet.Tables["Exception"].Rows[0]["Message"].ToString().Trim();
		}
	}
}

/*
 * Entry point. It copies the operator code and name from the app settings into StaticVariable. It
 * then creates the server client from a data file in the program's folder and runs the MRP summary
 * list. The client is set before the form opens, and every later AccessDataSet.Execute call
 * depends on it.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using ZENLEREX.Win.Common;
using ZENLEREX.WebService;

namespace ZENLEREX.Client.PP
{
	/// <summary>
	/// 程序入口：设定操作员、连接应用服务器，打开MRP汇总列表
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			StaticVariable.OperationUserCode = ConfigurationManager.AppSettings["OperationUserCode"];
			StaticVariable.OperationUserName = ConfigurationManager.AppSettings["OperationUserName"];
			StaticVariable.sZENLEREXWebService = new ZENLEREXWebService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ServerDataFile"]));
			Application.Run(new PP_MRPList());
		}
	}
}

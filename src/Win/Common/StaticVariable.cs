/*
 * Process-wide state: the message box caption, the operator's code and name, and the server
 * client. Program.Main fills the operator fields and the client before the first form opens.
 */
using System;
using ZENLEREX.WebService;

namespace ZENLEREX.Win.Common
{
	/// <summary>
	/// 全局变量：当前操作员、提示框标题与应用服务器
	/// </summary>
	public class StaticVariable
	{
		public static string MessageBoxTitle = "系统提示";
		public static string OperationUserCode = "";
		public static string OperationUserName = "";
		public static ZENLEREXWebService sZENLEREXWebService;

		/// <summary>
		/// 当前日期时间
		/// </summary>
		public static DateTime NewDateTime
		{
			// Reads the local clock on every access, so two reads can differ.
			get { return DateTime.Now; }
		}
	}
}

/*
 * Each instance sets the user and a server loaded from ServerData.xml in the test's output folder,
 * then polls the open windows every 50 ms on the UI thread. On each tick it records and closes
 * message boxes and hands each newly shown window to the first pending handler for its type. Past
 * the deadline, it closes modal windows that no handler takes. Dispose closes every window and
 * throws the first handler failure, or names a handler whose window never showed. Tests run one at
 * a time because the user, the server and the open forms are shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;
using ZENLEREX.Client.PP;
using ZENLEREX.Win.Common;
using ZENLEREX.WebService;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZENLEREX.Client.PP.Tests
{
	/// <summary>
	/// Drives the windows as a user would, on a fresh application server: toolbar clicks, grid
	/// cells, and a timer that answers the dialogs and message boxes the program opens.
	/// </summary>
	public sealed class Ui : IDisposable
	{
		private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
		public readonly List<string> Messages = new List<string>();
		/// <summary>
		/// Handlers for the same window type are used in the order they were registered, since Find
		/// takes the first match.
		/// </summary>
		private readonly List<KeyValuePair<Type, Action<Form>>> Pending = new List<KeyValuePair<Type, Action<Form>>>();
		/// <summary>
		/// Holds windows already recorded or handed to a handler, so later ticks skip them while
		/// they stay open.
		/// </summary>
		private readonly List<Form> Answered = new List<Form>();
		private readonly Timer Timer = new Timer();
		/// <summary>
		/// Fixed when the Ui is built; after this time, unhandled modal windows are closed so a
		/// test cannot hang.
		/// </summary>
		private readonly DateTime Deadline = DateTime.Now.AddSeconds(30);
		private Exception Failure;

		public Ui(string UserCode = "001")
		{
			StaticVariable.OperationUserCode = UserCode;
			StaticVariable.sZENLEREXWebService = new ZENLEREXWebService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData.xml"));
			Timer.Interval = 50;
			Timer.Tick += Tick;
			Timer.Start();
		}

		/// <summary>The list as the program starts it, queried with these conditions.</summary>
		public PP_MRPList QueriedList(string MaterialCode = "")
		{
			PP_MRPList List = new PP_MRPList();
			List.Show();
			When<PP_MRPQc>(Dialog =>
			{
				Dialog.Controls.Find("MaterialCode", true)[0].Text = MaterialCode;
				Button(Dialog, "确定").PerformClick();
			});
			Click(List, "QueryButton");
			return List;
		}

		/// <summary>Runs Handler once on the next window of type T that shows.</summary>
		public void When<T>(Action<T> Handler) where T : Form
		{
			Pending.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), Window => Handler((T)Window)));
		}

		public static void Click(Form Window, string Tag)
		{
			// Reads the private toolbar of FrmBase and calls its protected OnButtonClick, raising
			// ButtonClick as a real click would. Every button carrying the tag fires, and an
			// unknown tag does nothing.
			ToolBar Bar = (ToolBar)typeof(ZENLEREX.Win.Frm.FrmBase).GetField("toolBarBase", Hidden).GetValue(Window);
			foreach (ToolBarButton Item in Bar.Buttons)
			{
				if (Tag.Equals(Item.Tag))
					typeof(ToolBar).GetMethod("OnButtonClick", Hidden).Invoke(Bar, new object[] { new ToolBarButtonClickEventArgs(Item) });
			}
		}

		public static void Key(Form Window, Keys KeyData)
		{
			// Calls the form's own OnKeyDown, whatever control has the focus.
			typeof(Control).GetMethod("OnKeyDown", Hidden).Invoke(Window, new object[] { new KeyEventArgs(KeyData) });
		}

		public static Button Button(Form Window, string Text)
		{
			foreach (Control Item in Window.Controls)
			{
				if (Item is Button && Item.Text == Text)
					return (Button)Item;
			}
			throw new ArgumentException(Text);
		}

		public static C1FlexGrid Grid(Form Window)
		{
			return (C1FlexGrid)typeof(ZENLEREX.Win.Frm.FrmList).GetField("gridQuery1", Hidden).GetValue(Window);
		}

		/// <summary>Puts the cursor on a cell, as a click on it would.</summary>
		public static void Select(C1FlexGrid Grid, int Row, string Column)
		{
			DataGridView Cells = (DataGridView)Grid.Controls[0];
			// The inner DataGridView has no fixed rows, so with one fixed row, grid row 1 is cell
			// row 0.
			Cells.CurrentCell = Cells[Column, Row - Grid.Rows.Fixed];
		}

		public static void DoubleClick(C1FlexGrid Grid, int Row, string Column)
		{
			Select(Grid, Row, Column);
			// Raised after the cursor moves, so the double-click handler sees that cell as
			// current.
			typeof(Control).GetMethod("OnDoubleClick", Hidden).Invoke(Grid, new object[] { EventArgs.Empty });
		}

		/// <summary>The data row whose column holds this value, counted as the grid counts.</summary>
		public static int RowOf(C1FlexGrid Grid, string Column, string Value)
		{
			for (int Row = Grid.Rows.Fixed; Row < Grid.Rows.Count; Row++)
			{
				// Matches only a cell whose value equals the string; the method returns -1 if no
				// cell does.
				if (Value.Equals(Grid[Row, Column]))
					return Row;
			}
			return -1;
		}

		private void Tick(object sender, EventArgs e)
		{
			// Copied because closing a form changes Application.OpenForms.
			foreach (Form Window in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
			{
				if (!Window.Visible || Answered.Contains(Window))
					continue;
				if (Window.GetType().Name == "MessageBoxForm")
				{
					Answered.Add(Window);
					Messages.Add((string)Window.GetType().GetField("msgbox_text", Hidden).GetValue(Window));
					Window.Close();
				}
				KeyValuePair<Type, Action<Form>> Next = Pending.Find(Item => Item.Key == Window.GetType());
				if (Next.Value != null)
				{
					// Marked answered before the deferred call, so the following ticks do not hand
					// the window out again.
					Answered.Add(Window);
					Pending.Remove(Next);
					Window.BeginInvoke((MethodInvoker)delegate { Run(Next.Value, Window); });
				}
				else if (DateTime.Now > Deadline && Window.Modal)
					Window.Close();
			}
		}

		/// <summary>Runs a handler outside the timer's tick, so that the timer answers what it opens.</summary>
		private void Run(Action<Form> Handler, Form Window)
		{
			try
			{
				Handler(Window);
			}
			catch (Exception Error)
			{
				// Only the first error is kept; closing the window ends a modal call so the test
				// can reach Dispose.
				Failure = Failure ?? Error;
				Window.Close();
			}
		}

		public void Dispose()
		{
			// Stopped first so that no tick answers the windows being closed.
			Timer.Stop();
			foreach (Form Window in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
			{
				Window.Close();
			}
			if (Failure == null && Pending.Count > 0)
				Failure = new Exception(Pending[0].Key.Name + " never showed");
			if (Failure != null)
				throw new Exception("In a window: " + Failure.Message, Failure);
		}
	}
}

// Stand-in for the commercial grid C1.Win.C1FlexGrid.C1FlexGrid, which no registry serves.
// Only the members that the project calls, written from those calls and shown through a
// DataGridView: one fixed header row, data rows bound to a DataTable's default view.
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	public class C1FlexGrid : Panel, ISupportInitialize
	{
		private DataGridView Grid = new Cells();
		private DataTable Table;
		private int UnboundRowsCount = 1;
		public RowCollection Rows;
		public ColumnCollection Cols;

		public C1FlexGrid()
		{
			Grid.Dock = DockStyle.Fill;
			Grid.ReadOnly = true;
			Grid.AllowUserToAddRows = false;
			Grid.AllowUserToDeleteRows = false;
			Grid.CellDoubleClick += delegate { OnDoubleClick(EventArgs.Empty); };
			Controls.Add(Grid);
			Rows = new RowCollection(this);
			Cols = new ColumnCollection(this);
		}

		public object DataSource
		{
			get { return Table; }
			set
			{
				Table = (DataTable)value;
				Grid.DataSource = Table;
			}
		}

		/// <summary>Current row, counted with the header row; the header (0) when no data cell is current.</summary>
		public int Row
		{
			get { return Table == null || Grid.CurrentCell == null ? Rows.Fixed - 1 : Grid.CurrentCell.RowIndex + Rows.Fixed; }
		}

		public int Col
		{
			get { return Table == null || Grid.CurrentCell == null ? -1 : Grid.CurrentCell.ColumnIndex; }
		}

		/// <summary>The bound row's value; an empty cell, or any cell of an unbound grid, reads as null.</summary>
		public object this[int RowIndex, string ColumnName]
		{
			get
			{
				if (Table == null)
					return null;
				object Value = Table.DefaultView[RowIndex - Rows.Fixed][ColumnName];
				return Value == DBNull.Value ? null : Value;
			}
			set
			{
				Table.DefaultView[RowIndex - Rows.Fixed][ColumnName] = value == null ? DBNull.Value : value;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>The shown cells; read-only, so Esc is left to the form as in a grid that is not editing.</summary>
		private class Cells : DataGridView
		{
			protected override bool ProcessDialogKey(Keys KeyData)
			{
				return KeyData != Keys.Escape && base.ProcessDialogKey(KeyData);
			}
		}

		public class RowCollection
		{
			private C1FlexGrid Owner;

			public RowCollection(C1FlexGrid Owner)
			{
				this.Owner = Owner;
			}

			public int Fixed
			{
				get { return 1; }
			}

			public int Count
			{
				get { return Owner.Table == null ? Owner.UnboundRowsCount : Owner.Table.DefaultView.Count + Fixed; }
				set { Owner.UnboundRowsCount = value; }
			}
		}

		public class ColumnCollection
		{
			private C1FlexGrid Owner;

			public ColumnCollection(C1FlexGrid Owner)
			{
				this.Owner = Owner;
			}

			public Column this[string Name]
			{
				get { return new Column(Owner.Grid.Columns[Name]); }
			}
		}

		public class Column
		{
			private DataGridViewColumn GridColumn;

			public Column(DataGridViewColumn GridColumn)
			{
				this.GridColumn = GridColumn;
			}

			public int Index
			{
				get { return GridColumn.Index; }
			}

			public string Caption
			{
				set { GridColumn.HeaderText = value; }
			}

			public bool Visible
			{
				set { GridColumn.Visible = value; }
			}
		}
	}
}

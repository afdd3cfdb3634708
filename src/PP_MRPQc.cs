using System;
using System.Drawing;
using System.Windows.Forms;
using ZENLEREX.Win.Frm;



namespace ZENLEREX.Client.PP
{
	// <summary>
	// 数据表PP_MRPQc的查询条件填写窗体
	// </summary>
	public class PP_MRPQc : FrmQueryConditionInput
	{
		#region 构造、析构函数及相关方法
		// <summary>
		// 构造函数
		// </summary>
		public PP_MRPQc()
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
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		/// <summary>
		/// Nothing in this form adds to components, so it stays null and Dispose only passes on to
		/// the base form.
		/// </summary>
		System.ComponentModel.Container components = null;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Visible = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // DefaultButton
            // 
            this.DefaultButton.Visible = true;
            this.DefaultButton.Click += new System.EventHandler(this.DefaultButton_Click);
            // 
            // PP_MRPQc
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(346, 229);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.OkButton,
            this.DefaultButton});
            this.InputControlsStylesCode = "PP_MRPQc";
            this.Name = "PP_MRPQc";
            this.ResumeLayout(false);

        }
        #endregion


		private void DefaultButton_Click(object sender, System.EventArgs e)
		{
			// Puts the input controls back to their default values; it does not close the dialog.
			this.InputControlResume();
		}
		private void OkButton_Click(object sender, System.EventArgs e)
		{
            // The dialog closes only when the condition string is built. On failure it stays open
            // so the user can correct the input.
            if (this.CreateQueryConditionString())
            {
                
                    this.Close();

            }
        }

    }
}

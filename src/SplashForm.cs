using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelraTra
{
	/// <summary>
	/// Shown while the program loads; MainForm appends its progress lines to labelProgress.
	/// </summary>
	public class SplashForm : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label labelProgress;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SplashForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Also lets the pending window messages through, so that the form is drawn while the
		/// caller goes on loading.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			Application.DoEvents();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelProgress = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelProgress
			// 
			this.labelProgress.Location = new System.Drawing.Point(16, 16);
			this.labelProgress.Name = "labelProgress";
			this.labelProgress.Size = new System.Drawing.Size(368, 264);
			this.labelProgress.TabIndex = 0;
			this.labelProgress.Text = "";
			// 
			// SplashForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(400, 296);
			this.Controls.Add(this.labelProgress);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SelraTra";
			this.ResumeLayout(false);
		}
		#endregion
	}
}

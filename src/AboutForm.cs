using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelraTra
{
	/// <summary>
	/// Shows the version and the copyright.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelAbout;
		private System.Windows.Forms.Button bOK;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutForm(string version)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			labelAbout.Text = "SelraTra versjon " + version +
				"\n\nCopyright (c) 2004 - Ola Nordmann\nModified 2005 - Kari Hansen";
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
			this.labelAbout = new System.Windows.Forms.Label();
			this.bOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelAbout
			// 
			this.labelAbout.Location = new System.Drawing.Point(16, 16);
			this.labelAbout.Name = "labelAbout";
			this.labelAbout.Size = new System.Drawing.Size(264, 72);
			this.labelAbout.TabIndex = 0;
			// 
			// bOK
			// 
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Location = new System.Drawing.Point(216, 96);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(64, 24);
			this.bOK.TabIndex = 1;
			this.bOK.Text = "OK";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.bOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.bOK;
			this.ClientSize = new System.Drawing.Size(296, 130);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.labelAbout);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Om SelraTra";
			this.ResumeLayout(false);
		}
		#endregion
	}
}

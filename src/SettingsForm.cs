/*
 * A fixed-size options dialog with the account's user name, its password masked by '*', the phone
 * number, and four check boxes: update prices daily, update calls hourly, mark today's calls and
 * mark lost calls. The dialog loads and saves nothing itself. The caller fills the public
 * controls, shows the dialog and reads the controls back when it returns OK. Enter and Esc act as
 * OK and Cancel through AcceptButton and CancelButton.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelraTra
{
	/// <summary>
	/// The options: the Renrenia account, automatic updates and the marking of calls.
	/// </summary>
	public class SettingsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Public so the caller can fill and read them.
		/// </summary>
		public System.Windows.Forms.TextBox tbUserName;
		public System.Windows.Forms.TextBox tbPassword;
		public System.Windows.Forms.TextBox tbPhoneNo;
		public System.Windows.Forms.CheckBox cbUpdatePrices;
		public System.Windows.Forms.CheckBox cbUpdateCalls;
		public System.Windows.Forms.CheckBox cbMarkTodaysCalls;
		public System.Windows.Forms.CheckBox cbMarkLostCalls;
		/// <summary>
		/// OK and Cancel close the dialog only through their DialogResult.
		/// </summary>
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SettingsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.label1 = new System.Windows.Forms.Label();
			this.tbUserName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tbPhoneNo = new System.Windows.Forms.TextBox();
			this.cbUpdatePrices = new System.Windows.Forms.CheckBox();
			this.cbUpdateCalls = new System.Windows.Forms.CheckBox();
			this.cbMarkTodaysCalls = new System.Windows.Forms.CheckBox();
			this.cbMarkLostCalls = new System.Windows.Forms.CheckBox();
			this.bOK = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(216, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Brukernavn";
			// 
			// tbUserName
			// 
			this.tbUserName.Location = new System.Drawing.Point(8, 24);
			this.tbUserName.Name = "tbUserName";
			this.tbUserName.Size = new System.Drawing.Size(216, 20);
			this.tbUserName.TabIndex = 1;
			this.tbUserName.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(216, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Passord";
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(8, 64);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.Size = new System.Drawing.Size(216, 20);
			this.tbPassword.TabIndex = 3;
			this.tbPassword.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(216, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Telefonnummer";
			// 
			// tbPhoneNo
			// 
			this.tbPhoneNo.Location = new System.Drawing.Point(8, 104);
			this.tbPhoneNo.Name = "tbPhoneNo";
			this.tbPhoneNo.Size = new System.Drawing.Size(216, 20);
			this.tbPhoneNo.TabIndex = 5;
			this.tbPhoneNo.Text = "";
			// 
			// cbUpdatePrices
			// 
			this.cbUpdatePrices.Location = new System.Drawing.Point(8, 136);
			this.cbUpdatePrices.Name = "cbUpdatePrices";
			this.cbUpdatePrices.Size = new System.Drawing.Size(216, 16);
			this.cbUpdatePrices.TabIndex = 6;
			this.cbUpdatePrices.Text = "Oppdater priser en gang om dagen";
			// 
			// cbUpdateCalls
			// 
			this.cbUpdateCalls.Location = new System.Drawing.Point(8, 160);
			this.cbUpdateCalls.Name = "cbUpdateCalls";
			this.cbUpdateCalls.Size = new System.Drawing.Size(216, 16);
			this.cbUpdateCalls.TabIndex = 7;
			this.cbUpdateCalls.Text = "Oppdater samtaler en gang i timen";
			// 
			// cbMarkTodaysCalls
			// 
			this.cbMarkTodaysCalls.Location = new System.Drawing.Point(8, 184);
			this.cbMarkTodaysCalls.Name = "cbMarkTodaysCalls";
			this.cbMarkTodaysCalls.Size = new System.Drawing.Size(216, 16);
			this.cbMarkTodaysCalls.TabIndex = 8;
			this.cbMarkTodaysCalls.Text = "Merk dagens samtaler";
			// 
			// cbMarkLostCalls
			// 
			this.cbMarkLostCalls.Location = new System.Drawing.Point(8, 208);
			this.cbMarkLostCalls.Name = "cbMarkLostCalls";
			this.cbMarkLostCalls.Size = new System.Drawing.Size(216, 16);
			this.cbMarkLostCalls.TabIndex = 9;
			this.cbMarkLostCalls.Text = "Merk tapte samtaler";
			// 
			// bOK
			// 
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Location = new System.Drawing.Point(80, 240);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(64, 24);
			this.bOK.TabIndex = 10;
			this.bOK.Text = "OK";
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(152, 240);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(64, 24);
			this.bCancel.TabIndex = 11;
			this.bCancel.Text = "Avbryt";
			// 
			// SettingsForm
			// 
			this.AcceptButton = this.bOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(234, 272);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.cbMarkLostCalls);
			this.Controls.Add(this.cbMarkTodaysCalls);
			this.Controls.Add(this.cbUpdateCalls);
			this.Controls.Add(this.cbUpdatePrices);
			this.Controls.Add(this.tbPhoneNo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tbUserName);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Alternativer";
			this.ResumeLayout(false);
		}
		#endregion
	}
}

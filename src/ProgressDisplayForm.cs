using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelraTra
{
	public class ProgressDisplayForm : Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
	    private ProgressBar progressBar;
	    /// <summary>
	    /// Stays null here, since InitializeComponent never creates it; Dispose checks for null
	    /// before use.
	    /// </summary>
	    private Container components = null;
		
		public ProgressDisplayForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

	    public void updateProgress(int percent){
            // ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, left
            // at their defaults of 0..100, so callers must pass a percent in that range.
            progressBar.Value = percent;
	    }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs on every path, including finalization, so the base form releases its handle and
			// child controls.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    this.progressBar = new ProgressBar();
		    this.SuspendLayout();
		    // 
		    // progressBar
		    // 
		    this.progressBar.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right);
		    this.progressBar.Location = new Point(8, 144);
		    this.progressBar.Name = "progressBar";
		    this.progressBar.Size = new Size(279, 16);
		    this.progressBar.Step = 1;
		    this.progressBar.TabIndex = 0;
		    // 
		    // ProgressDisplayForm
		    // 
		    this.AutoScaleBaseSize = new Size(5, 13);
		    this.ClientSize = new Size(296, 174);
		    this.Controls.Add(this.progressBar);
		    this.Name = "ProgressDisplayForm";
		    this.Text = "ProgressDisplayForm";
		    this.ResumeLayout(false);
		}
		#endregion
	}
}

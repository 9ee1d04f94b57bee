/*
 * Shows a borderless, centered 640x450 splash window whose picture and three labels share one
 * background image, and lets the caller push status and licence text into it while startup work
 * runs. The version label is set once here, from a localized resource string plus the running
 * assembly's version.
 */
using System;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Base_Forms
{
	public class SplashForm : System.Windows.Forms.Form
    {
		private System.ComponentModel.IContainer components;

		System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Base_Forms.BaseFormStrings",
			System.Reflection.Assembly.GetExecutingAssembly());

		private System.Windows.Forms.PictureBox pictureBox1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel_SplashText;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_SplashVersion;
        private UltraLabel ultraLabel_SplashLicence;

        public SplashForm()
		{
			InitializeComponent();
            // Set after InitializeComponent so they override the sizes and styles that
            // ApplyResources loaded.
            pictureBox1.Size = new System.Drawing.Size(640, 450);
            ClientSize = new System.Drawing.Size(640, 450);

            FormBorderStyle = FormBorderStyle.None;
            pictureBox1.Padding = new Padding(0);
            pictureBox1.Margin = new Padding(0);
            Padding = new Padding(0);
            Margin = new Padding(0);

            MaximizeBox = false;
            MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;

            ControlBox = false; 

            pictureBox1.Image = UltraWave_Suite.Properties.Resources.Splash_UltrAnalysis;
            // With ImageBackgroundOrigin set to Form, each label draws the part of the image
            // behind it, so it blends with the picture box.
            ultraLabel_SplashText.Appearance.ImageBackground = UltraWave_Suite.Properties.Resources.Splash_UltrAnalysis;
            ultraLabel_SplashVersion.Appearance.ImageBackground = UltraWave_Suite.Properties.Resources.Splash_UltrAnalysis;
            ultraLabel_SplashLicence.Appearance.ImageBackground = UltraWave_Suite.Properties.Resources.Splash_UltrAnalysis;

            string version = _ResManager.GetString("z_msgbetaversion",
                BLShared.CurrentUICulture);
            ultraLabel_SplashVersion.Text = string.Format("{0} {1}", version, AssemblyVersion);
        }

        public void DisplayText(string txt)
		{
			ultraLabel_SplashText.Text = txt;
			// Update repaints at once, so the text appears even while the caller keeps the UI
			// thread busy.
			Update();
		}

        public void DisplayLicence(string txt)
        {
            ultraLabel_SplashLicence.Text = txt;
            Update();
        }

		public string AssemblyVersion
		{
			get
			{
				return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

        protected override void Dispose(bool disposing)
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
 		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            ultraLabel_SplashText = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel_SplashVersion = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel_SplashLicence = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            // 
            // ultraLabel_SplashText
            // 
            appearance1.ForeColor = System.Drawing.Color.White;
            appearance1.ImageBackground = UltraWave_Suite.Properties.Resources.Splash_UltrAnalysis;
            appearance1.ImageBackgroundOrigin = Infragistics.Win.ImageBackgroundOrigin.Form;
            ultraLabel_SplashText.Appearance = appearance1;
            resources.ApplyResources(ultraLabel_SplashText, "ultraLabel_SplashText");
            ultraLabel_SplashText.Name = "ultraLabel_SplashText";
            // 
            // ultraLabel_SplashVersion
            // 
            appearance2.ForeColor = System.Drawing.Color.White;
            appearance2.ImageBackground = UltraWave_Suite.Properties.Resources.Splash_UltrAnalysis;
            appearance2.ImageBackgroundOrigin = Infragistics.Win.ImageBackgroundOrigin.Form;
            ultraLabel_SplashVersion.Appearance = appearance2;
            resources.ApplyResources(ultraLabel_SplashVersion, "ultraLabel_SplashVersion");
            ultraLabel_SplashVersion.Name = "ultraLabel_SplashVersion";
            // 
            // ultraLabel_SplashLicence
            // 
            appearance3.ForeColor = System.Drawing.Color.White;
            appearance3.ImageBackground = UltraWave_Suite.Properties.Resources.Splash_UltrAnalysis;
            appearance3.ImageBackgroundOrigin = Infragistics.Win.ImageBackgroundOrigin.Form;
            ultraLabel_SplashLicence.Appearance = appearance3;
            resources.ApplyResources(ultraLabel_SplashLicence, "ultraLabel_SplashLicence");
            ultraLabel_SplashLicence.Name = "ultraLabel_SplashLicence";
            // 
            // SplashForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            BackColor = System.Drawing.SystemColors.ActiveCaption;
            ControlBox = false;
            Controls.Add(ultraLabel_SplashLicence);
            Controls.Add(ultraLabel_SplashVersion);
            Controls.Add(ultraLabel_SplashText);
            Controls.Add(pictureBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            Name = "SplashForm";
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
		}
		#endregion
	}
}

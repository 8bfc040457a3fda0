/*
 * Shows a fixed-size licensing dialog with the assembly version, machine name and user name, and
 * lets an unlicensed user either send a license request or load a license file. The constructor
 * fills the read-only boxes and, when LicenseManager reports a license, switches the form to a
 * status view with an expiry row. Loading a license cuts a marked section out of the chosen file,
 * strips some substrings from it and passes the rest to LicenseManager.Activate. The dialog closes
 * with OK only if the license check succeeds afterwards.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Strings;

namespace CalloutMarkers
{
	internal sealed class LicenseDialog : Form
	{
		private Button loadLicenseButton;

		private TextBox userNameTextBox;

		private Label userNameLabel;

		private TextBox machineNameTextBox;

		private Label machineNameLabel;

		private Label versionLabel;

		private TextBox versionTextBox;

		private Button closeButton;

		private Label titleLabel;

		private Button requestLicenseButton;

		private TextBox expiryTextBox;

		private Label expiryLabel;

		/// <summary>
		/// The expiry row starts hidden and overlaps the button row (text box at y 142, buttons at
		/// y 152). The constructor shows it only after hiding the buttons and moving the close
		/// button down.
		/// </summary>
		private void InitializeComponent()
		{
			this.loadLicenseButton = new System.Windows.Forms.Button();
			this.userNameTextBox = new System.Windows.Forms.TextBox();
			this.userNameLabel = new System.Windows.Forms.Label();
			this.machineNameTextBox = new System.Windows.Forms.TextBox();
			this.machineNameLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.versionTextBox = new System.Windows.Forms.TextBox();
			this.closeButton = new System.Windows.Forms.Button();
			this.titleLabel = new System.Windows.Forms.Label();
			this.requestLicenseButton = new System.Windows.Forms.Button();
			this.expiryTextBox = new System.Windows.Forms.TextBox();
			this.expiryLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// loadLicenseButton
			// 
			this.loadLicenseButton.Location = new System.Drawing.Point(176, 152);
			this.loadLicenseButton.Name = StringTable.StringEntry073();
			this.loadLicenseButton.Size = new System.Drawing.Size(158, 22);
			this.loadLicenseButton.TabIndex = 21;
			this.loadLicenseButton.Text = StringTable.StringEntry074();
			this.loadLicenseButton.UseVisualStyleBackColor = true;
			this.loadLicenseButton.Click += new System.EventHandler(loadLicenseButton_Click);
			// 
			// userNameTextBox
			// 
			this.userNameTextBox.Location = new System.Drawing.Point(176, 116);
			this.userNameTextBox.Name = StringTable.StringEntry075();
			this.userNameTextBox.ReadOnly = true;
			this.userNameTextBox.Size = new System.Drawing.Size(322, 20);
			this.userNameTextBox.TabIndex = 6;
			this.userNameTextBox.TabStop = false;
			// 
			// userNameLabel
			// 
			this.userNameLabel.Location = new System.Drawing.Point(12, 113);
			this.userNameLabel.Name = StringTable.StringEntry076();
			this.userNameLabel.Size = new System.Drawing.Size(158, 23);
			this.userNameLabel.TabIndex = 5;
			this.userNameLabel.Text = StringTable.StringEntry077();
			this.userNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// machineNameTextBox
			// 
			this.machineNameTextBox.Location = new System.Drawing.Point(176, 90);
			this.machineNameTextBox.Name = StringTable.StringEntry078();
			this.machineNameTextBox.ReadOnly = true;
			this.machineNameTextBox.Size = new System.Drawing.Size(322, 20);
			this.machineNameTextBox.TabIndex = 4;
			this.machineNameTextBox.TabStop = false;
			// 
			// machineNameLabel
			// 
			this.machineNameLabel.Location = new System.Drawing.Point(12, 90);
			this.machineNameLabel.Name = StringTable.StringEntry079();
			this.machineNameLabel.Size = new System.Drawing.Size(158, 23);
			this.machineNameLabel.TabIndex = 3;
			this.machineNameLabel.Text = StringTable.StringEntry080();
			this.machineNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// versionLabel
			// 
			this.versionLabel.Location = new System.Drawing.Point(12, 61);
			this.versionLabel.Name = StringTable.StringEntry081();
			this.versionLabel.Size = new System.Drawing.Size(158, 23);
			this.versionLabel.TabIndex = 1;
			this.versionLabel.Text = StringTable.StringEntry082();
			this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// versionTextBox
			// 
			this.versionTextBox.Location = new System.Drawing.Point(176, 64);
			this.versionTextBox.Name = StringTable.StringEntry083();
			this.versionTextBox.ReadOnly = true;
			this.versionTextBox.Size = new System.Drawing.Size(322, 20);
			this.versionTextBox.TabIndex = 2;
			this.versionTextBox.TabStop = false;
			// 
			// closeButton
			// 
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(340, 152);
			this.closeButton.Name = StringTable.StringEntry084();
			this.closeButton.Size = new System.Drawing.Size(158, 22);
			this.closeButton.TabIndex = 22;
			this.closeButton.Text = StringTable.StringEntry085();
			this.closeButton.UseVisualStyleBackColor = true;
			// 
			// titleLabel
			// 
			this.titleLabel.Font = new System.Drawing.Font(StringTable.StringEntry047(), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.titleLabel.Location = new System.Drawing.Point(12, 7);
			this.titleLabel.Name = StringTable.StringEntry086();
			this.titleLabel.Size = new System.Drawing.Size(486, 39);
			this.titleLabel.TabIndex = 0;
			this.titleLabel.Text = StringTable.StringEntry087();
			this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// requestLicenseButton
			// 
			this.requestLicenseButton.Location = new System.Drawing.Point(12, 152);
			this.requestLicenseButton.Name = StringTable.StringEntry088();
			this.requestLicenseButton.Size = new System.Drawing.Size(158, 22);
			this.requestLicenseButton.TabIndex = 20;
			this.requestLicenseButton.Text = StringTable.StringEntry089();
			this.requestLicenseButton.UseVisualStyleBackColor = true;
			this.requestLicenseButton.Click += new System.EventHandler(requestLicenseButton_Click);
			// 
			// expiryTextBox
			// 
			this.expiryTextBox.Location = new System.Drawing.Point(176, 142);
			this.expiryTextBox.Name = StringTable.StringEntry090();
			this.expiryTextBox.ReadOnly = true;
			this.expiryTextBox.Size = new System.Drawing.Size(322, 20);
			this.expiryTextBox.TabIndex = 8;
			this.expiryTextBox.TabStop = false;
			this.expiryTextBox.Visible = false;
			// 
			// expiryLabel
			// 
			this.expiryLabel.Location = new System.Drawing.Point(12, 139);
			this.expiryLabel.Name = StringTable.StringEntry091();
			this.expiryLabel.Size = new System.Drawing.Size(158, 23);
			this.expiryLabel.TabIndex = 7;
			this.expiryLabel.Text = StringTable.StringEntry092();
			this.expiryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.expiryLabel.Visible = false;
			// 
			// LicenseDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(510, 188);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.loadLicenseButton);
			this.Controls.Add(this.requestLicenseButton);
			this.Controls.Add(this.expiryTextBox);
			this.Controls.Add(this.expiryLabel);
			this.Controls.Add(this.userNameTextBox);
			this.Controls.Add(this.userNameLabel);
			this.Controls.Add(this.machineNameTextBox);
			this.Controls.Add(this.machineNameLabel);
			this.Controls.Add(this.versionTextBox);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.titleLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.StringEntry093();
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = StringTable.StringEntry094();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public LicenseDialog()
		{
			InitializeComponent();
			Version version = Assembly.GetExecutingAssembly().GetName().Version;
			versionTextBox.Text = string.Concat(version.Major, StringTable.StringEntry026(), version.Minor);
			machineNameTextBox.Text = ResourceHelper.EscapeNonAlphanumeric(Environment.MachineName);
			userNameTextBox.Text = ResourceHelper.EscapeNonAlphanumeric(Environment.UserName);
			if (LicenseManager.IsLicensed())
			{
				Text = StringTable.StringEntry095();
				titleLabel.Text = StringTable.StringEntry096();
				requestLicenseButton.Visible = false;
				loadLicenseButton.Visible = false;
				// The form grows by the gap between the expiry and user-name rows: 142 - 116 = 26
				// pixels in designer units. The close button drops by the same amount, from y 152
				// to y 178.
				Size = new System.Drawing.Size(Size.Width, Size.Height + expiryTextBox.Top - userNameTextBox.Top);
				closeButton.Location = new System.Drawing.Point(closeButton.Location.X, closeButton.Location.Y + expiryTextBox.Top - userNameTextBox.Top);
				expiryLabel.Visible = true;
				expiryTextBox.Visible = true;
				// A remaining count above 10000 days gets fixed text instead of a date. Otherwise
				// the date is written with invariant formatting. Only when 30 or fewer days remain
				// is the count appended: for example, 12 days gives the date plus StringEntry098,
				// 12 and StringEntry099.
				if (LicenseManager.DaysRemaining() > 10000)
				{
					expiryTextBox.Text = StringTable.StringEntry097();
				}
				else
				{
					expiryTextBox.Text = LicenseManager.LicenseDate().ToString(StringTable.StringEntry045(), DateTimeFormatInfo.InvariantInfo) + ((LicenseManager.DaysRemaining() > 30) ? StringTable.StringEntry009() : (StringTable.StringEntry098() + LicenseManager.DaysRemaining() + StringTable.StringEntry099()));
				}
			}
			titleLabel.UseCompatibleTextRendering = false;
		}

		private void loadLicenseButton_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog
				{
					Filter = StringTable.StringEntry100()
				};
				if (System.Windows.Forms.DialogResult.OK != openFileDialog.ShowDialog(this))
				{
					return;
				}
				StreamReader streamReader = new StreamReader(openFileDialog.FileName, Encoding.ASCII);
				try
				{
					// A file longer than 20000 bytes is rejected with the same message as a file
					// whose markers are missing.
					if (streamReader.BaseStream.Length > 20000)
					{
						throw new Exception(StringTable.StringEntry101());
					}
					string text = streamReader.ReadToEnd().ToUpper();
					string value = StringTable.StringEntry102();
					string value2 = StringTable.StringEntry103();
					int num = text.IndexOf(value, StringComparison.InvariantCultureIgnoreCase);
					if (num < 0)
					{
						throw new Exception(StringTable.StringEntry101());
					}
					// The text after the start marker is kept and then cut before the first end
					// marker, so "..START body END..." leaves only "body". A missing marker
					// throws.
					text = text.Substring(num + value.Length);
					int num2 = text.IndexOf(value2, StringComparison.InvariantCultureIgnoreCase);
					if (num2 < 0)
					{
						throw new Exception(StringTable.StringEntry101());
					}
					text = text.Substring(0, num2);
					// Each of these five substrings is replaced throughout the extracted section
					// before the result is lowercased and activated.
					text = text.Replace(StringTable.StringEntry104(), StringTable.StringEntry009());
					text = text.Replace(StringTable.StringEntry105(), StringTable.StringEntry009());
					text = text.Replace(StringTable.StringEntry029(), StringTable.StringEntry009());
					text = text.Replace(StringTable.StringEntry106(), StringTable.StringEntry009());
					text = text.Replace(StringTable.StringEntry107(), StringTable.StringEntry009());
					// The form is disabled and shows a wait cursor while Activate runs. The
					// finally block restores both even if Activate throws, and that exception then
					// reaches the outer catch.
					try
					{
						Cursor = Cursors.WaitCursor;
						Enabled = false;
						Refresh();
						LicenseManager.Activate(text.ToLower());
					}
					finally
					{
						Cursor = Cursors.Default;
						Enabled = true;
					}
					// Success is judged by the license check after activation, not by Activate
					// returning normally.
					if (LicenseManager.IsLicensed())
					{
						base.DialogResult = System.Windows.Forms.DialogResult.OK;
						return;
					}
					throw new Exception(StringTable.StringEntry108());
				}
				finally
				{
					// The reader is closed on every path, including the OK return and each throw.
					streamReader.Close();
				}
			}
			catch (Exception ex)
			{
				// Every failure in this handler ends in an error box, and the dialog stays open so
				// the user can try again.
				MessageBox.Show(this, ex.Message, StringTable.StringEntry109(), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Builds the request from the current label captions and box values, joined as caption,
		/// separator, value for the version, machine and user rows, between fixed head and tail
		/// text.
		/// </summary>
		private string BuildRequestText()
		{
			return StringTable.StringEntry110() + versionLabel.Text + StringTable.StringEntry029() + versionTextBox.Text + StringTable.StringEntry111() + machineNameLabel.Text + StringTable.StringEntry029() + machineNameTextBox.Text + StringTable.StringEntry111() + userNameLabel.Text + StringTable.StringEntry029() + userNameTextBox.Text + StringTable.StringEntry112();
		}

		private void requestLicenseButton_Click(object sender, EventArgs e)
		{
			// The request goes to the clipboard before the user is asked, so it stays available
			// even if the user declines or the launch below fails.
			Clipboard.SetText(BuildRequestText());
			if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show(this, StringTable.StringEntry113(), StringTable.StringEntry016(), System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
			{
				try
				{
					// The request is rebuilt with an extra prefix, escaped so that only letters
					// and digits stay literal, appended to StringEntry114 and handed to the shell.
					// A launch failure is shown as a warning only.
					Process.Start(StringTable.StringEntry114() + ResourceHelper.EscapeNonAlphanumeric(StringTable.StringEntry115() + BuildRequestText()));
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, StringTable.StringEntry116() + ex.Message + StringTable.StringEntry117(), StringTable.StringEntry016(), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}
	}
}

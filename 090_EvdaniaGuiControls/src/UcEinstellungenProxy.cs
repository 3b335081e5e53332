/*
 * Provides a settings page for the web proxy values held in a ProduktabhaengigeEinstellung object
 * passed in. When the page loads, it fills the fields from that object and sets m_bWasLoaded.
 * Until then, Check and Save return true without doing anything. Check validates the entries and
 * shows a message for the first problem it finds. Save writes the fields back into the same object
 * and calls its Save, logging any exception and returning false. The Apply button runs Check and
 * then Save, and the Test button sends a web request through the entered proxy.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;

using Evdania.IO;

namespace Evdania.Gui.Controls
{
	public class UcEinstellungenProxy : UserControl, ISettingsUserControl
	{
		/// <summary>
		/// Shared by reference; Save writes directly into this object.
		/// </summary>
		private readonly ProduktabhaengigeEinstellung m_prodEinstel;
		private readonly ProduktabhaengigeEinstellung m_defaultSettings;

		private NumericTextBox tbPort;
		private TextBox tbIPAdress;
		private TextBox tbUsername;
		private TextBox tbPassword;
		private Label lblUsername;
		private Label lblPassword;
		private Label lblIPAdress;
		private Label lblPort;
		private CheckBox chkEnableProxy;
		private CheckBox chkEnableCredentials;
		private Button btnTest;
		private Button btnAnwenden;
		
		public UcEinstellungenProxy(ProduktabhaengigeEinstellung prodSettings, ProduktabhaengigeEinstellung defaultSettings)
		{
			InitializeComponent();
			m_prodEinstel = prodSettings;
			m_defaultSettings = defaultSettings;
		}
		
		private void chkEnableProxy_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableTextboxes();
		}

        private void chkEnableCredentials_CheckedChanged(object sender, EventArgs e)
        {
        	this.EnableTextboxes();
        }
        
        private void EnableTextboxes()
        {
        	// A chained assignment: the proxy checkbox alone decides whether test, port, address
        	// and the credentials checkbox are usable.
        	this.btnTest.Enabled = tbPort.Enabled = tbIPAdress.Enabled = chkEnableCredentials.Enabled = this.chkEnableProxy.Checked;
        	// Username and password are enabled only when both checkboxes are checked.
        	this.tbPassword.Enabled = tbUsername.Enabled = this.chkEnableProxy.Checked && this.chkEnableCredentials.Checked;
        }

        /// <summary>
        /// Validates the values in the settings form
        /// </summary>
        /// <returns>True if values are ok</returns>
        private bool CheckProxyEntries()
        {
        	// The checks run in order, and the first failure shows its message and returns false;
        	// the port must parse as int, so "8080" passes and an empty box fails.
        	if (this.chkEnableProxy.Checked)
        	{
        		if (tbIPAdress.Text.Trim().Length == 0)
        		{
					MessageBox.Show(this, Evdania.Gui.Controls.Properties.Resources.EinstUpdateProxyFehlt, string.Empty);
					return false;
				}
				int tempPort;
				if (!int.TryParse(tbPort.Text, out tempPort))
				{
					MessageBox.Show(this, Evdania.Gui.Controls.Properties.Resources.EinstUpdatePortFehlt, string.Empty);
					return false;
				}
        	}
        	
        	// Checked regardless of the proxy checkbox; whitespace-only entries count as empty.
        	if (this.chkEnableCredentials.Checked)
        	{
				if (tbUsername.Text.Trim().Length == 0)
				{
					MessageBox.Show(this, Evdania.Gui.Controls.Properties.Resources.EinstUpdateProxyUser, string.Empty);
					return false;
				}
				if (tbPassword.Text.Trim().Length == 0)
				{
					MessageBox.Show(this, Evdania.Gui.Controls.Properties.Resources.EinstUpdateProxyPwdFehlt, string.Empty);
					return false;
				}
			}

        	return true;
        }

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UcEinstellungenProxy));
			this.tbIPAdress = new TextBox();
			this.tbUsername = new TextBox();
			this.tbPassword = new TextBox();
			this.lblUsername = new Label();
			this.lblPassword = new Label();
			this.lblIPAdress = new Label();
			this.lblPort = new Label();
			this.chkEnableProxy = new CheckBox();
			this.chkEnableCredentials = new CheckBox();
			this.tbPort = new NumericTextBox();
			this.btnTest = new Button();
			this.btnAnwenden = new Button();
			this.SuspendLayout();
			// 
			// tbIPAdress
			// 
			resources.ApplyResources(this.tbIPAdress, "tbIPAdress");
			this.tbIPAdress.Name = "tbIPAdress";
			// 
			// tbUsername
			// 
			resources.ApplyResources(this.tbUsername, "tbUsername");
			this.tbUsername.Name = "tbUsername";
			// 
			// tbPassword
			// 
			resources.ApplyResources(this.tbPassword, "tbPassword");
			this.tbPassword.Name = "tbPassword";
			// 
			// lblUsername
			// 
			resources.ApplyResources(this.lblUsername, "lblUsername");
			this.lblUsername.Name = "lblUsername";
			// 
			// lblPassword
			// 
			resources.ApplyResources(this.lblPassword, "lblPassword");
			this.lblPassword.Name = "lblPassword";
			// 
			// lblIPAdress
			// 
			resources.ApplyResources(this.lblIPAdress, "lblIPAdress");
			this.lblIPAdress.Name = "lblIPAdress";
			// 
			// lblPort
			// 
			resources.ApplyResources(this.lblPort, "lblPort");
			this.lblPort.Name = "lblPort";
			// 
			// chkEnableProxy
			// 
			resources.ApplyResources(this.chkEnableProxy, "chkEnableProxy");
			this.chkEnableProxy.Name = "chkEnableProxy";
			this.chkEnableProxy.UseVisualStyleBackColor = true;
			this.chkEnableProxy.CheckedChanged += new EventHandler(this.chkEnableProxy_CheckedChanged);
			// 
			// chkEnableCredentials
			// 
			resources.ApplyResources(this.chkEnableCredentials, "chkEnableCredentials");
			this.chkEnableCredentials.Name = "chkEnableCredentials";
			this.chkEnableCredentials.UseVisualStyleBackColor = true;
			this.chkEnableCredentials.CheckedChanged += new EventHandler(this.chkEnableCredentials_CheckedChanged);
			// 
			// tbPort
			// 
			this.tbPort.AllowDigits = false;
			this.tbPort.AllowGroupSeperator = false;
			this.tbPort.AllowNegativ = false;
			resources.ApplyResources(this.tbPort, "tbPort");
			this.tbPort.FractionalDigits = -1;
			this.tbPort.Name = "tbPort";
			// 
			// btnTest
			// 
			resources.ApplyResources(this.btnTest, "btnTest");
			this.btnTest.Name = "btnTest";
			this.btnTest.UseVisualStyleBackColor = true;
			this.btnTest.Click += new EventHandler(this.btnTest_Click);
			// 
			// btnAnwenden
			// 
			resources.ApplyResources(this.btnAnwenden, "btnAnwenden");
			this.btnAnwenden.Name = "btnAnwenden";
			this.btnAnwenden.UseVisualStyleBackColor = true;
			this.btnAnwenden.Click += new EventHandler(this.btnAnwenden_Click);
			// 
			// UcEinstellungenProxy
			// 
			this.Controls.Add(this.btnAnwenden);
			this.Controls.Add(this.btnTest);
			this.Controls.Add(this.chkEnableCredentials);
			this.Controls.Add(this.chkEnableProxy);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.lblIPAdress);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblUsername);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.tbUsername);
			this.Controls.Add(this.tbIPAdress);
			this.Controls.Add(this.tbPort);
			this.Name = "UcEinstellungenProxy";
			resources.ApplyResources(this, "$this");
			this.Load += new EventHandler(this.UcEinstellungenProxy_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
        
		/// <summary>
		/// Set only by Load, so Check and Save skip a page that was never shown.
		/// </summary>
		private bool m_bWasLoaded;

		private void UcEinstellungenProxy_Load(object sender, EventArgs e)
		{
			m_bWasLoaded = true;
			this.InitTextboxes(m_prodEinstel);
		}

		private void InitTextboxes(ProduktabhaengigeEinstellung einstellungen)
		{
			this.tbIPAdress.Text = einstellungen.WebProxyAddress;
			this.tbPassword.Text = einstellungen.WebProxyPwd;
			this.tbPort.Text = einstellungen.WebProxyPort;
			this.tbUsername.Text = einstellungen.WebProxyUser;
			// Setting Checked raises CheckedChanged when the value changes, which updates which
			// fields are enabled.
			this.chkEnableProxy.Checked = einstellungen.UseWebProxy;
			this.chkEnableCredentials.Checked = einstellungen.WebProxyAuthent;
		}
		
		/// <summary>
		/// Returns true once a response arrives; any exception puts its message into strRespons and
		/// returns false.
		/// </summary>
		private bool TestSettings(ref string strRespons)
		{
			string str_RequestAddress = @"https://www.vendor-portal.example/";
			// The wait cursor lasts until the using block is left, including on the error path.
			using (new WaitCursorHelper())
			{
				try
				{
					WebRequest req = WebRequest.Create(str_RequestAddress);
					// Timeout is in milliseconds, so the request gives up after 5 seconds.
					req.Timeout = 5000;
					if (this.chkEnableProxy.Checked)
					{
						// Host and port are joined, e.g. "proxy" and "8080" become "proxy:8080";
						// true makes local addresses bypass the proxy.
						WebProxy proxyObject = new WebProxy(this.tbIPAdress.Text + ":" + this.tbPort.Text, true);
						if (this.chkEnableCredentials.Checked)
						{
							proxyObject.Credentials = new NetworkCredential(this.tbUsername.Text, this.tbPassword.Text, String.Empty);
						}

						req.Proxy = proxyObject;
					}

					// The response is fetched only to prove the connection works.
					req.GetResponse().GetResponseStream();
				}
				catch (Exception exc)
				{
					strRespons = exc.Message;
					return false;
				}

				return true;
			}
		}
				
		private void btnTest_Click(object sender, EventArgs e)
		{
			string str_Response = string.Empty;
			if (this.TestSettings(ref str_Response))
			{
				MessageBox.Show(this, Evdania.Gui.Controls.Properties.Resources.TestErfolg, string.Empty);
			}
			else
			{
				MessageBox.Show(this, Evdania.Gui.Controls.Properties.Resources.TestFehlschlag, string.Empty);
			}
		}
		
		public string GetProgName()
		{
			return String.Empty;
		}

		public bool Save()
		{
			// If User has not been clicked in this usercontrol at all simply return
			if (!m_bWasLoaded)
				return true;
			
			// All six properties are set before the single Save call, and any exception is logged
			// and reported as false.
			try
			{
				// No local copies of eingestellungen are neccessary,
				// because we are working directly on a reference
				m_prodEinstel.UseWebProxy = this.chkEnableProxy.Checked;
				m_prodEinstel.WebProxyAuthent = this.chkEnableCredentials.Checked;
				m_prodEinstel.WebProxyPort = this.tbPort.Text;
				m_prodEinstel.WebProxyPwd = this.tbPassword.Text;
				m_prodEinstel.WebProxyUser = this.tbUsername.Text;
				m_prodEinstel.WebProxyAddress = this.tbIPAdress.Text;
				
				m_prodEinstel.Save();
			}
			catch (Exception ex)
			{
				Logger.Log.Message(ex);
				return false;
			}

			return true;
		}

		public bool Check()
		{
			if (!m_bWasLoaded)
				return true;
			
			return CheckProxyEntries();
		}

		private void btnAnwenden_Click(object sender, EventArgs e)
		{
            // Entries are validated first; a failed save is reported to the user.
            if (!this.Check())
            {
                return;
            }
            // Save runs only after Check has passed.
            if (!this.Save())
            {
                MessageBox.Show(this, Evdania.Gui.Controls.Properties.Resources.Fehler, string.Empty);
            }
		}
	}
}

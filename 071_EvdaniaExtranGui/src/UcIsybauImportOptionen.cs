/*
 * Provides the options panel for importing an Isybau XML file. PreReadFile reads the file's Isybau
 * version, picks a matching importer, checks the file against the schema and pre-reads its
 * collectives into m_Kollektive. It then fills the master-data combo, and each selection there
 * refills the hydraulics combo with the collectives that belong to it. The caller reads the chosen
 * options through the read-only properties afterwards. Paired checkbox handlers keep at least one
 * box of each single/collective pair checked, and cmdCheckFile runs a separate full schema check
 * on the last pre-read file.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Extran.IsybauXML;
using Evdania.Extran.IsybauXML.ImportStamm2013;
using Evdania.ObtaRo;
using IsybauProperties = Evdania.Extran.IsybauXML.Properties;

namespace Evdania.Extran.Gui
{
	public partial class UcIsybauImportOptionen : UserControl, INetzImportIsybauOptionen
	{
		public UcIsybauImportOptionen()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
			// Created here so that Clear, which PreReadFile calls first, always has an instance;
			// PreRead receives it by ref and may replace it.
			m_Kollektive = new Kollektive();
		}
		/// <summary>
		/// Holds the collectives from the last PreRead; both combo handlers read from it.
		/// </summary>
		Kollektive m_Kollektive;
       
		private IsyBauNorm m_IsyBauNorm;
        [Category("EVDANIA")]
        [Description("Isybau Norm (2006 oder 2013)")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public IsyBauNorm Norm
        {
            get => m_IsyBauNorm;
            // When PreReadFile sets Norm, SetIsybauVersionInfo runs right after and sets the group
            // box and the Abflussparameter box visibility again with its own rule (2013 or later),
            // so only chkRealeProfilgeometrien keeps the value set here.
            set
            {
                m_IsyBauNorm = value;
                gbHautflaechen.Visible = m_IsyBauNorm == IsyBauNorm._2013;
                chkCreateAbflussparameter.Visible = m_IsyBauNorm >= IsyBauNorm._2020;
                chkRealeProfilgeometrien.Visible = m_IsyBauNorm >= IsyBauNorm._2020;
            }
        }

		public void Clear()
		{
			// Empties the collectives and every info field and list, so a failed PreReadFile
			// leaves no data from a previous file.
			m_Kollektive.Clear();
			this.txtDateiInfo.Text = string.Empty;
			this.txtInfoHydraulikdaten.Text = string.Empty;
			this.txtInfoStammdaten.Text = string.Empty;
			this.cmbStammdatenkollektive.Items.Clear();
			this.cmbHydraulikdatenkollektive.Items.Clear();
			SetIsybauVersionInfo(string.Empty);
		}

		void SetIsybauVersionInfo(string versionText)
		{
			// Shows the raw version text, derives the norm from it and hides label3 when the text
			// is empty, as it is after Clear.
			lbIsybauVersion.Text = versionText;
			IsyBauNorm norm = Enums.IsyXmlVersionString2Enum(versionText);
			gbHautflaechen.Visible = norm >= IsyBauNorm._2013;
			chkCreateAbflussparameter.Visible = norm >= IsyBauNorm._2020;
			label3.Visible = ! string.IsNullOrEmpty(versionText);
		}

		/// <summary>
		/// Kept so that cmdCheckFile_Click can validate the same file later.
		/// </summary>
		string m_strFilename = string.Empty;
		/// <summary>
		/// Das Laden von sehr großen Dateien kann lange dauern. Deshalb teilen wir den Import in mehrere Etappen auf. Hier:   1.
		///  								Auswahl des lesenden Dateinamens 
		///  								PreRead 
		///  								Einstellungen bearbeiten und dann 
		///  								Import 
		/// </summary>
		/// <param name="strFilename"></param>
		public void PreReadFile(string strFilename)
		{
			m_strFilename = strFilename;
			// The check button is enabled before any step that may throw, so it stays enabled even
			// when the pre-read fails.
			cmdCheckFile.Enabled = true;
			Clear();
            StammImporterBase helper;
            IsyBauNorm? version = null;
            // Setting text box IsyBau Info
            if (StammImporterBase.TryReadIsybauVersion(strFilename, out version, out var szMeldung, out var szTxtVersion) && version.HasValue)
            {
                Norm = version.Value;
                SetIsybauVersionInfo(szTxtVersion);
            }
            else
			{
				// The message shows the generic "not an Isybau file" text followed by the reason
				// returned by TryReadIsybauVersion.
				throw new Exception( IsybauProperties.Resources.MeldungDateiIstKeineIsybauDatei + Environment.NewLine + szMeldung );
			}

			// Norms 2006, 2013 and 2017 get their own importer; every other norm, for example
			// 2020, falls through to StammImporter2024.
			if (Norm == IsyBauNorm._2006)
			{
				helper = new StammImporter();
			}
			else if (Norm == IsyBauNorm._2013)
			{
				helper = new StammImporter2013();
			}
			else if (Norm == IsyBauNorm._2017)
			{
				helper = new StammImporter2017();
			}
			else
			{
				helper = new StammImporter2024();
			}

			// The schema is checked before Open. A failed check lets the user continue; answering
			// No throws EvdaniaUserCanceledException, so the caller must expect that exception
			// type.
			helper.Validate(strFilename);
			if( ! helper.IsValid )
			{
				if( MessageBox.Show( this,
					$"{IsybauProperties.Resources.MeldungSchemaFehler1}\t\n{IsybauProperties.Resources.MeldungSchemaFehler2} : {helper.ValidationError}\t\n\t\n{IsybauProperties.Resources.MeldungSchemaFehler3}" ,
					string.Empty,
					MessageBoxButtons.YesNo) == DialogResult.No )
				{
					throw new EvdaniaUserCanceledException();
				}	
			}
            
			helper.Open(strFilename, Norm);

			// A false result is turned into an exception that carries helper.ValidationError as
			// its message.
			if(helper.PreRead( ref m_Kollektive ))
			{
				this.cmbStammdatenkollektive.Items.Clear();
				this.cmbHydraulikdatenkollektive.Items.Clear();
				foreach(KollektivInfos ki in m_Kollektive.StammdatenKollektive)
				{
					cmbStammdatenkollektive.Items.Add(new ComboObject( ki, ki.Name ));
				}
				// These names refer to the ComboObject properties DisplayName and Object.
				cmbStammdatenkollektive.DisplayMember = "DisplayName";
				cmbStammdatenkollektive.ValueMember = "Object";

				// Setting text box
                txtDateiInfo.Text = m_Kollektive.GetInfo();

				// With no master-data collectives, only a message is shown and both combos stay
				// empty, so StammdatenKollektiv and HydraulikdatenKollektiv return empty strings.
				if(m_Kollektive.StammdatenKollektive.Count == 0)
				{
					MessageBox.Show( this, IsybauProperties.Resources.KeineStammdaten, string.Empty );
				}
				else
				{
					try
					{
						// Setting index 0 fires cmbStammdatenkollektive_SelectedIndexChanged,
						// which fills the hydraulics combo; that is why the hydraulics item count
						// is checked only afterwards. Any exception from these handlers is
						// swallowed.
						cmbStammdatenkollektive.SelectedIndex = 0;
						if(cmbHydraulikdatenkollektive.Items.Count > 0)
						{
							cmbHydraulikdatenkollektive.SelectedIndex = 0;
						}
					}
					catch
					{
					}
				}
			}
			else
			{
				throw new Exception(helper.ValidationError);
			}
		}

		private void cmbHydraulikdatenkollektive_SelectedIndexChanged(object sender, EventArgs e)
		{
			int selIndex = cmbHydraulikdatenkollektive.SelectedIndex;
			if(selIndex >= 0)
			{
				ComboObject combo = (ComboObject) cmbHydraulikdatenkollektive.Items[selIndex];
				txtInfoHydraulikdaten.Text = combo.Object.GetInfo();
			}
		}

		public string StammdatenKollektiv
		{
			get
			{
				// Returns the displayed name of the selected collective, not the KollektivInfos
				// object.
				if(cmbStammdatenkollektive.SelectedIndex >= 0)
				{
					return cmbStammdatenkollektive.Text;
				}
				return string.Empty;
			}
		}

		public bool ApAlsSchachtWennAnHaltung => chkImportAPsAnKanten.Checked;

    	public bool HauptFlImportEinzel => chkHauptImportEinzel.Checked;

    	public bool AbflussparameterErzeugen => chkCreateAbflussparameter.Checked;

    	public bool RealeProfilgeometrien => chkRealeProfilgeometrien.Checked;

    	public bool HauptFlImportSammel => chkHauptImportSammel.Checked;

    	public bool HmGImportEinzeflflaechenInAg => chkHmGImportBefEinzelflaechenAg.Checked;

    	public bool HmGImportSammelflaechenInAg => chkHmGImportBefSammelflaechenAg.Checked;

    	public bool HoGImportEinzelflflaechen => chkHoGImportEinzelflaechen.Checked;

    	public bool HoGImportSammelflaechen => chkHoGImportSammelflaechen.Checked;

    	public string HydraulikdatenKollektiv
		{
			get
			{
				if(cmbHydraulikdatenkollektive.SelectedIndex >= 0)
				{
					return cmbHydraulikdatenkollektive.Text;
				}
				return string.Empty;
			}
		}

		public bool ProfilNrBeibehalten => chkKeepProfilIds.Checked;

    	private void cmbStammdatenkollektive_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Infotext ändern
			int selIndex = cmbStammdatenkollektive.SelectedIndex;
			if(selIndex >= 0)
			{
				ComboObject combo = (ComboObject) cmbStammdatenkollektive.Items[selIndex];
				txtInfoStammdaten.Text = combo.Object.GetInfo();
			}

			// The hydraulics list is rebuilt on every change. An entry is kept only when its
			// StammNameHydrKollektiv equals the selected master-data name; for example, selecting
			// "A" lists just the hydraulics collectives whose master name is "A".
			cmbHydraulikdatenkollektive.Items.Clear();
			if(m_Kollektive.HydraulikKollektive.Count > 0)
			{
				foreach(KollektivInfos ki in m_Kollektive.HydraulikKollektive)
				{
					if(ki.StammNameHydrKollektiv == cmbStammdatenkollektive.Text)
					{
						cmbHydraulikdatenkollektive.Items.Add(new ComboObject( ki, ki.Name ));
					}
				}
				cmbHydraulikdatenkollektive.DisplayMember = "DisplayName";
				cmbHydraulikdatenkollektive.ValueMember = "Object";
			}

		}

		private void cmdCheckFile_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			string strSchemaName = string.Empty;
			// The schema path comes from a format string in PublicSettings, with the startup path
			// inserted. 2013 and 2006 have their own schemas, and every other norm uses the 2017
			// schema.
			if(Norm == IsyBauNorm._2013)
			{
				strSchemaName = string.Format( PublicSettings.Instance.IsyBau2013Schema, HelperClassBase.StartupPath);
			}
			else if(Norm == IsyBauNorm._2006)
			{
				strSchemaName = string.Format( PublicSettings.Instance.IsyBau2006Schema, HelperClassBase.StartupPath);
			}
			else
			{
				strSchemaName = string.Format( PublicSettings.Instance.IsyBau2017Schema, HelperClassBase.StartupPath);
			}
			try
			{
				XmlValidator validator = new XmlValidator(strSchemaName, m_strFilename);

				bool isValid = validator.Validate();
				// The cursor is reset before any dialog opens; the catch block resets it as well,
				// so it never stays on the wait cursor.
				this.Cursor = Cursors.Default;

				if( ! isValid )
				{
					// The error dialog is owned by the parent only when the parent is a Form;
					// otherwise it opens without an owner.
					if( Parent is Form )
					{
						validator.ShowErrorDialog( Parent as Form );
					}
					else
					{
						validator.ShowErrorDialog();
					}
					
				}
				else
				{
					MessageBox.Show( this, IsybauProperties.Resources.KeineFehler, string.Empty );
				}
			}
			catch (Exception )
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show( this, IsybauProperties.Resources.FehlerDateiLesen, string.Empty );
			}
		}

		private void chkHoGImportEinzelflaechen_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking one box of a pair checks its partner, so at least one of the two stays
			// checked. The partner's own handler then fires and does nothing, because that box is
			// checked.
			if( ! chkHoGImportEinzelflaechen.Checked)
			{
				chkHoGImportSammelflaechen.Checked = true;
			}
		}

		private void chkHoGImportSammelflaechen_CheckedChanged(object sender, EventArgs e)
		{
			if( ! chkHoGImportSammelflaechen.Checked)
			{
				chkHoGImportEinzelflaechen.Checked = true;
			}
		}

		private void chkHmGImportBefEinzelflaechenAg_CheckedChanged(object sender, EventArgs e)
		{
			if( ! chkHmGImportBefEinzelflaechenAg.Checked)
			{
				chkHmGImportBefSammelflaechenAg.Checked = true;
			}
		}

		private void chkHmGImportBefSammelflaechenAg_CheckedChanged(object sender, EventArgs e)
		{
			if( ! chkHmGImportBefSammelflaechenAg.Checked)
			{
				chkHmGImportBefEinzelflaechenAg.Checked = true;
			}
		}

		private void chkHauptImportSammel_CheckedChanged(object sender, EventArgs e)
		{
			if( ! chkHauptImportSammel.Checked)
			{
				chkHauptImportEinzel.Checked = true;
			}
		}

		private void chkHauptImportEinzel_CheckedChanged(object sender, EventArgs e)
		{
			if( ! chkHauptImportEinzel.Checked)
			{
				chkHauptImportSammel.Checked = true;
			}
		}
	}

	/// <summary>
	/// Wraps a KollektivInfos for a combo box: the list shows DisplayName, and the selection
	/// handlers get the wrapped object back through Object to show its info.
	/// </summary>
	class ComboObject
	{
		readonly KollektivInfos m_Info;

		string m_strText;

		public ComboObject( KollektivInfos ki, string strText )
		{
			m_Info = ki;
			m_strText = strText;
		}

		public string DisplayName
		{
			get
			{
				return m_strText;
			}
			set
			{
				m_strText = value;
			}
		}

		public KollektivInfos Object => m_Info;
	}
}

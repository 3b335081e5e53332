#pragma warning disable
namespace evdania.Gui.Wpf.ViewModels.Objects
{
	using CommunityToolkit.Mvvm.ComponentModel;
	using CommunityToolkit.Mvvm.Input;
	using Evdania.Extran.Data.DataObjects;
	using Evdania.Gui.Controls;
	using System;
	using System.Drawing;
	using System.Linq;
	using System.Windows;
	using System.Windows.Input;
	using DataObjects = Evdania.Extran.Data.DataObjects;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Evdania.Gui.SourceGenerator", "1.0.0")]
	internal partial class FlurstueckViewModel : ObjectsViewModelBase<Evdania.Extran.Data.DataObjects.FlurstueckDO>
	{
		/// <summary>
		/// The backing field for <see cref="GroesseBef"/>.
		/// </summary>
		[global::CommunityToolkit.Mvvm.ComponentModel.ObservablePropertyAttribute]
		private string _groesseBef;

		/// <summary>
		/// The backing field for <see cref="GroesseUnbef"/>.
		/// </summary>
		[global::CommunityToolkit.Mvvm.ComponentModel.ObservablePropertyAttribute]
		private string _groesseUnbef;

		/// <summary>
		/// The backing field for <see cref="BerechneterAnteilBef"/>.
		/// </summary>
		[global::CommunityToolkit.Mvvm.ComponentModel.ObservablePropertyAttribute]
		private string _berechneterAnteilBef;

		/// <summary>
		/// The backing field for <see cref="BerechneterAnteilUnbef"/>.
		/// </summary>
		[global::CommunityToolkit.Mvvm.ComponentModel.ObservablePropertyAttribute]
		private string _berechneterAnteilUnbef;

		/// <summary>
		/// The backing field for <see cref="Flaechen"/>.
		/// </summary>
		[global::CommunityToolkit.Mvvm.ComponentModel.ObservablePropertyAttribute]
		private System.Collections.ObjectModel.ObservableCollection<Evdania.Extran.Data.DataObjects.FlaecheDO> _flaechen = new();

		/// <summary>
		/// The backing field for <see cref="SelectedFlaechen"/>.
		/// </summary>
		[global::CommunityToolkit.Mvvm.ComponentModel.ObservablePropertyAttribute]
		private System.Collections.ObjectModel.ObservableCollection<object> _selectedFlaechen = new();

		public FlurstueckViewModel(Evdania.Business.Framework.EvdaniaSystem system, FlurstueckDO obj)
			: base(system, obj)
		{
			EvdaniaObjekt.CalcGroesse();
			this.InitBerechneteBefGradAnzeigefelder();
			this.UpdateBerechneteBefGradFlaechengroessen();
			obj.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == "BefestigteFlaeche" ||
				e.PropertyName == "UnbefestigteFlaeche" ||
				e.PropertyName == "RegenschreiberRef" ||
				e.PropertyName == "HaltungRef")
				{
					this.UpdateBerechneteFlaechengroessen();
				}
				// HINWEIS:
				// Dieser Aufruf sorgt dafür, dass die Berechnung stets nach Änderung eines
				// Attributes ausgeführt wird, nicht nur bei den oben behandelten Attributen.
				this.UpdateBerechneteBefGradFlaechengroessen();
			};
		}

		/// <inheritdoc/>
		public override string HelpId => EvdaniaHelpTopicId_Gesamt.FlurstueckDefinieren;
		public FlaecheDO SelectedFlaeche => this.SelectedFlaechen?.FirstOrDefault() as FlaecheDO;

		public ICommand DialogCommand => new RelayCommand<object>(this.ShowDialog);

		public bool IsEinzelflaechen
		{
			get
			{
				return this.EvdaniaObjekt.Typ == EFlurstueckTyp.Einzelflaechen;
			}
		}

		public bool IsEinzelflaechenBefestigungsgrad
		{
			get
			{
				return this.EvdaniaObjekt.Typ == EFlurstueckTyp.Befestigungsgrad;
			}
		}

		/// <summary>
		///   RelayCommand
		/// </summary>
		/// <param name="dataContext">geöffnetes Fenster (window.DataContext)</param>
		private void ShowDialog(object dataContext)
		{
			if (dataContext is EvdaniaObjektDO ent)
			{
				ent.ShowDialog();
			}
		}

		[RelayCommand]
		private void PickPolygon(object parameter)
		{
			if (this._netzansichtOwner is Evdania.Gui.Forms.IGipsNetzansichtOwner gngview)
			{
				gngview.SetPolygonGeometry(_evdaniaObjekt);
			}

			OnPropertyChanged("GroesseGeom");

			EvdaniaObjekt.CalcGroesse();
			InitBerechneteBefGradAnzeigefelder();
		}

		[RelayCommand]
		private void AssistentDifferenzflaeche()
		{
			if (!string.IsNullOrEmpty(EvdaniaObjekt.Name))
			{
                this.EditorManager.DifferenzflaechenFlurstuecke((EvdaniaObjekt).Id);
			}
		}


		[RelayCommand]
		private void CreateArea()
		{
			if (!string.IsNullOrEmpty(EvdaniaObjekt.Name))
			{
				// neuen Datensatz anlegen
				FlaecheDO flaeche = EvdaniaObjekt.EvdaniaSystem.CreateEntity<FlaecheDO>();
				flaeche.Name = EvdaniaObjekt.Name + "_" + flaeche.Id;
				EvdaniaObjekt.AddFlaeche(flaeche);
				// Fenster für Datensatzeingabe und -speicherung öffnen
				flaeche.Accepted += Neu_Accepted;
				flaeche.ShowDialog();

				UpdateBerechneteFlaechengroessen();
			}
		}

		private void Neu_Accepted(object sender, EventArgs e)
		{
			this.UpdateBerechneteBefGradFlaechengroessen();
		}


		[RelayCommand]
		private void DeleteSelectedAreas()
		{
			if (!this.SelectedFlaechen.Any())
			{
				return;
			}

			if (MessageBox.Show(Properties.Resources.ElementeLoeschenFrage,
			Properties.Resources.Frage,
			MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
			{
				return;
			}

			// alle ausgewählten Flaechenelemente löschen
			foreach (object selectedItem in this.SelectedFlaechen.ToList())
			{
				if (selectedItem is FlaecheDO ent)
				{
					this._system.Delete(ent);
				}
			}

			this.UpdateBerechneteFlaechengroessen();
		}

		/// <summary>
		/// Observable-Collection von Flächen neu einstellen, um Aktualisierung im View auszulösen.
		/// </summary>
		internal void UpdateBerechneteFlaechengroessen()
		{
			if (EvdaniaObjekt == null)
			{
				return;
			}

			EvdaniaObjekt.CalcGroesse();
			OnPropertyChanged("Groesse");
			OnPropertyChanged("Befestigungsgrad2");
			OnPropertyChanged("BefestigteFlaeche");
			OnPropertyChanged("UnbefestigteFlaeche");
			OnPropertyChanged("BerechneterAnteilBef");
			OnPropertyChanged("BerechneterAnteilUnbef");

			Flaechen.Clear();
			EvdaniaObjekt.Flaechen.ForEach(ent => Flaechen.Add(ent));
		}

		/// <summary>
		/// Init Anzeigefelder "Fläche berechnet Bef." und "Fläche berechnet Unbef."
		/// </summary>
		private void InitBerechneteBefGradAnzeigefelder()
		{
			this.GroesseBef = string.Empty;
			this.GroesseUnbef = string.Empty;
			this.BerechneterAnteilBef = string.Empty;
			this.BerechneterAnteilUnbef = string.Empty;

			UpdateBerechneteBefGradFlaechengroessen();
		}

		/// <summary>
		/// Anzeigefelder für Flurstücke vom Typ "Einzelflächen mit Befestigungsgrad" berechnen
		/// und anschließend die Flächengrößen aktualisieren.
		/// </summary>
		private void UpdateBerechneteBefGradFlaechengroessen()
		{
			if (EvdaniaObjekt == null)
			{
				return;
			}

			if (this.EvdaniaObjekt.Typ == EFlurstueckTyp.Befestigungsgrad)
			{
				var berechneteGroesseBefFlaecheSoll = EvdaniaObjekt.GetSollAnteilBefestigteFlaeche();
				var berechneteGroesseUnbefFlaecheSoll = EvdaniaObjekt.GetSollAnteilUnbefestigteFlaeche();

				this.GroesseBef = berechneteGroesseBefFlaecheSoll.ToString("N4");
				this.GroesseUnbef = berechneteGroesseUnbefFlaecheSoll.ToString("N4");

				var BerechneterAnteilBef = EvdaniaObjekt.GetAnteilBefestigteTeilflaechenSimulation();
				var BerechneterAnteilUnbef = 100.0 - BerechneterAnteilBef;

				this.BerechneterAnteilBef = BerechneterAnteilBef.ToString("N1");
				this.BerechneterAnteilUnbef = BerechneterAnteilUnbef.ToString("N1");
			}

			UpdateBerechneteFlaechengroessen();
		}

		public long? GipsObjectExt_Handle
		{
			get => EvdaniaObjekt.GipsObjectExt_Handle;
			set
			{
				if (EvdaniaObjekt.GipsObjectExt_Handle != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_Handle");
					EvdaniaObjekt.GipsObjectExt_Handle = value;
					OnPropertyChanged("GipsObjectExt_Handle");
					NotifyPropertyChangeFinished("GipsObjectExt_Handle");
				}
			}
		}

		public string GipsObjectExt_Configuration => EvdaniaObjekt.GipsObjectExt_Configuration;

		public bool GipsObjectExt_Redraw
		{
			get => EvdaniaObjekt.GipsObjectExt_Redraw;
			set
			{
				if (EvdaniaObjekt.GipsObjectExt_Redraw != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_Redraw");
					EvdaniaObjekt.GipsObjectExt_Redraw = value;
					OnPropertyChanged("GipsObjectExt_Redraw");
					NotifyPropertyChangeFinished("GipsObjectExt_Redraw");
				}
			}
		}

		public int? GipsObjectExt_ConfigurationId
		{
			get => EvdaniaObjekt.GipsObjectExt_ConfigurationId;
			set
			{
				if (EvdaniaObjekt.GipsObjectExt_ConfigurationId != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_ConfigurationId");
					EvdaniaObjekt.GipsObjectExt_ConfigurationId = value;
					OnPropertyChanged("GipsObjectExt_ConfigurationId");
					NotifyPropertyChangeFinished("GipsObjectExt_ConfigurationId");
				}
			}
		}

		public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
		{
			get => EvdaniaObjekt.GipsObjectExt_ConfigurationObj;
			set
			{
				if (!ReferenceEquals(EvdaniaObjekt.GipsObjectExt_ConfigurationObj, value))
				{
					NotifyPropertyChangeStarted("GipsObjectExt_ConfigurationObj");
					EvdaniaObjekt.GipsObjectExt_ConfigurationObj = value;
					OnPropertyChanged("GipsObjectExt_ConfigurationObj");
					NotifyPropertyChangeFinished("GipsObjectExt_ConfigurationObj");
				}
			}
		}

		public short? GipsObjectExt_ColorIndex
		{
			get => EvdaniaObjekt.GipsObjectExt_ColorIndex;
			set
			{
				if (EvdaniaObjekt.GipsObjectExt_ColorIndex != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_ColorIndex");
					EvdaniaObjekt.GipsObjectExt_ColorIndex = value;
					OnPropertyChanged("GipsObjectExt_ColorIndex");
					NotifyPropertyChangeFinished("GipsObjectExt_ColorIndex");
				}
			}
		}

		public bool GipsObjectExt_ZusatzInfo
		{
			get => EvdaniaObjekt.GipsObjectExt_ZusatzInfo;
			set
			{
				if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_ZusatzInfo");
					EvdaniaObjekt.GipsObjectExt_ZusatzInfo = value;
					OnPropertyChanged("GipsObjectExt_ZusatzInfo");
					NotifyPropertyChangeFinished("GipsObjectExt_ZusatzInfo");
				}
			}
		}

		public string GipsObjectExt_ZusatzInfo2
		{
			get => EvdaniaObjekt.GipsObjectExt_ZusatzInfo2;
			set
			{
				if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_ZusatzInfo2");
					EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 = value;
					OnPropertyChanged("GipsObjectExt_ZusatzInfo2");
					NotifyPropertyChangeFinished("GipsObjectExt_ZusatzInfo2");
				}
			}
		}

		public long? GipsObjectExt_LastHandle
		{
			get => EvdaniaObjekt.GipsObjectExt_LastHandle;
			set
			{
				if (EvdaniaObjekt.GipsObjectExt_LastHandle != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_LastHandle");
					EvdaniaObjekt.GipsObjectExt_LastHandle = value;
					OnPropertyChanged("GipsObjectExt_LastHandle");
					NotifyPropertyChangeFinished("GipsObjectExt_LastHandle");
				}
			}
		}

		public NetTopologySuite.Geometries.MultiPolygon Geometry
		{
			get => EvdaniaObjekt.Geometry;
			set
			{
				if (EvdaniaObjekt.Geometry != value)
				{
					NotifyPropertyChangeStarted("Geometry");
					EvdaniaObjekt.Geometry = value;
					OnPropertyChanged("Geometry");
					NotifyPropertyChangeFinished("Geometry");
				}
			}
		}

		public bool GeomChanged
		{
			get => EvdaniaObjekt.GeomChanged;
			set
			{
				if (EvdaniaObjekt.GeomChanged != value)
				{
					NotifyPropertyChangeStarted("GeomChanged");
					EvdaniaObjekt.GeomChanged = value;
					OnPropertyChanged("GeomChanged");
					NotifyPropertyChangeFinished("GeomChanged");
				}
			}
		}

		public string Haltung
		{
			get => EvdaniaObjekt.Haltung;
			set
			{
				if (EvdaniaObjekt.Haltung != value)
				{
					NotifyPropertyChangeStarted("Haltung");
					EvdaniaObjekt.Haltung = value;
					OnPropertyChanged("Haltung");
					NotifyPropertyChangeFinished("Haltung");
				}
			}
		}

		public RohrDO HaltungRef
		{
			get => EvdaniaObjekt.HaltungRef;
			set
			{
				if (!ReferenceEquals(EvdaniaObjekt.HaltungRef, value))
				{
					NotifyPropertyChangeStarted("HaltungRef");
					EvdaniaObjekt.HaltungRef = value;
					OnPropertyChanged("HaltungRef");
					NotifyPropertyChangeFinished("HaltungRef");
				}
			}
		}

		public string Regenschreiber
		{
			get => EvdaniaObjekt.Regenschreiber;
			set
			{
				if (EvdaniaObjekt.Regenschreiber != value)
				{
					NotifyPropertyChangeStarted("Regenschreiber");
					EvdaniaObjekt.Regenschreiber = value;
					OnPropertyChanged("Regenschreiber");
					NotifyPropertyChangeFinished("Regenschreiber");
				}
			}
		}

		public RegenschreiberDO RegenschreiberRef
		{
			get => EvdaniaObjekt.RegenschreiberRef;
			set
			{
				if (!ReferenceEquals(EvdaniaObjekt.RegenschreiberRef, value))
				{
					NotifyPropertyChangeStarted("RegenschreiberRef");
					EvdaniaObjekt.RegenschreiberRef = value;
					OnPropertyChanged("RegenschreiberRef");
					NotifyPropertyChangeFinished("RegenschreiberRef");
				}
			}
		}

		public string Regenwasserbehandlung
		{
			get => EvdaniaObjekt.Regenwasserbehandlung;
			set
			{
				if (EvdaniaObjekt.Regenwasserbehandlung != value)
				{
					NotifyPropertyChangeStarted("Regenwasserbehandlung");
					EvdaniaObjekt.Regenwasserbehandlung = value;
					OnPropertyChanged("Regenwasserbehandlung");
					NotifyPropertyChangeFinished("Regenwasserbehandlung");
				}
			}
		}

		public RegenwasserbehandlungDO RegenwasserbehandlungRef
		{
			get => EvdaniaObjekt.RegenwasserbehandlungRef;
			set
			{
				if (!ReferenceEquals(EvdaniaObjekt.RegenwasserbehandlungRef, value))
				{
					NotifyPropertyChangeStarted("RegenwasserbehandlungRef");
					EvdaniaObjekt.RegenwasserbehandlungRef = value;
					OnPropertyChanged("RegenwasserbehandlungRef");
					NotifyPropertyChangeFinished("RegenwasserbehandlungRef");
				}
			}
		}

		public double Groesse
		{
			get => EvdaniaObjekt.Groesse;
			set
			{
				if (EvdaniaObjekt.Groesse != value)
				{
					NotifyPropertyChangeStarted("Groesse");
					EvdaniaObjekt.Groesse = value;
					OnPropertyChanged("Groesse");
					NotifyPropertyChangeFinished("Groesse");
				}
			}
		}

		public double GroesseGeom => EvdaniaObjekt.GroesseGeom;

		public double BefestigteFlaeche => EvdaniaObjekt.BefestigteFlaeche;

		public double UnbefestigteFlaeche => EvdaniaObjekt.UnbefestigteFlaeche;

		public double Restflaeche => EvdaniaObjekt.Restflaeche;

		public string Flurstuecknummer
		{
			get => EvdaniaObjekt.Flurstuecknummer;
			set
			{
				if (EvdaniaObjekt.Flurstuecknummer != value)
				{
					NotifyPropertyChangeStarted("Flurstuecknummer");
					EvdaniaObjekt.Flurstuecknummer = value;
					OnPropertyChanged("Flurstuecknummer");
					NotifyPropertyChangeFinished("Flurstuecknummer");
				}
			}
		}

		public string AbflussparameterBef
		{
			get => EvdaniaObjekt.AbflussparameterBef;
			set
			{
				if (EvdaniaObjekt.AbflussparameterBef != value)
				{
					NotifyPropertyChangeStarted("AbflussparameterBef");
					EvdaniaObjekt.AbflussparameterBef = value;
					OnPropertyChanged("AbflussparameterBef");
					NotifyPropertyChangeFinished("AbflussparameterBef");
				}
			}
		}

		public AbflussParameterDO AbflussparameterBefRef
		{
			get => EvdaniaObjekt.AbflussparameterBefRef;
			set
			{
				if (!ReferenceEquals(EvdaniaObjekt.AbflussparameterBefRef, value))
				{
					NotifyPropertyChangeStarted("AbflussparameterBefRef");
					EvdaniaObjekt.AbflussparameterBefRef = value;
					OnPropertyChanged("AbflussparameterBefRef");
					NotifyPropertyChangeFinished("AbflussparameterBefRef");
				}
			}
		}

		public string AbflussparameterUnbef
		{
			get => EvdaniaObjekt.AbflussparameterUnbef;
			set
			{
				if (EvdaniaObjekt.AbflussparameterUnbef != value)
				{
					NotifyPropertyChangeStarted("AbflussparameterUnbef");
					EvdaniaObjekt.AbflussparameterUnbef = value;
					OnPropertyChanged("AbflussparameterUnbef");
					NotifyPropertyChangeFinished("AbflussparameterUnbef");
				}
			}
		}

		public AbflussParameterDO AbflussparameterUnbefRef
		{
			get => EvdaniaObjekt.AbflussparameterUnbefRef;
			set
			{
				if (!ReferenceEquals(EvdaniaObjekt.AbflussparameterUnbefRef, value))
				{
					NotifyPropertyChangeStarted("AbflussparameterUnbefRef");
					EvdaniaObjekt.AbflussparameterUnbefRef = value;
					OnPropertyChanged("AbflussparameterUnbefRef");
					NotifyPropertyChangeFinished("AbflussparameterUnbefRef");
				}
			}
		}

		public double? BefestigterAufschlag
		{
			get => EvdaniaObjekt.BefestigterAufschlag;
			set
			{
				if (EvdaniaObjekt.BefestigterAufschlag != value)
				{
					NotifyPropertyChangeStarted("BefestigterAufschlag");
					EvdaniaObjekt.BefestigterAufschlag = value;
					OnPropertyChanged("BefestigterAufschlag");
					NotifyPropertyChangeFinished("BefestigterAufschlag");
				}
			}
		}

		public double? Befestigungsgrad
		{
			get => EvdaniaObjekt.Befestigungsgrad;
			set
			{
				if (EvdaniaObjekt.Befestigungsgrad != value)
				{
					NotifyPropertyChangeStarted("Befestigungsgrad");
					EvdaniaObjekt.Befestigungsgrad = value;
					OnPropertyChanged("Befestigungsgrad");
					NotifyPropertyChangeFinished("Befestigungsgrad");
				}
			}
		}

		public EFlurstueckTyp Typ
		{
			get => EvdaniaObjekt.Typ;
			set
			{
				if (EvdaniaObjekt.Typ != value)
				{
					NotifyPropertyChangeStarted("Typ");
					EvdaniaObjekt.Typ = value;
					OnPropertyChanged("Typ");
					NotifyPropertyChangeFinished("Typ");
				}
			}
		}

		public double BefestigteFlaecheRaw => EvdaniaObjekt.BefestigteFlaecheRaw;

		public string Zusatztext1
		{
			get => EvdaniaObjekt.Zusatztext1;
			set
			{
				if (EvdaniaObjekt.Zusatztext1 != value)
				{
					NotifyPropertyChangeStarted("Zusatztext1");
					EvdaniaObjekt.Zusatztext1 = value;
					OnPropertyChanged("Zusatztext1");
					NotifyPropertyChangeFinished("Zusatztext1");
				}
			}
		}

		public string Zusatztext2
		{
			get => EvdaniaObjekt.Zusatztext2;
			set
			{
				if (EvdaniaObjekt.Zusatztext2 != value)
				{
					NotifyPropertyChangeStarted("Zusatztext2");
					EvdaniaObjekt.Zusatztext2 = value;
					OnPropertyChanged("Zusatztext2");
					NotifyPropertyChangeFinished("Zusatztext2");
				}
			}
		}

		public string AlkisId
		{
			get => EvdaniaObjekt.AlkisId;
			set
			{
				if (EvdaniaObjekt.AlkisId != value)
				{
					NotifyPropertyChangeStarted("AlkisId");
					EvdaniaObjekt.AlkisId = value;
					OnPropertyChanged("AlkisId");
					NotifyPropertyChangeFinished("AlkisId");
				}
			}
		}

		public double? BefestigteFlaecheProzent
		{
			get => EvdaniaObjekt.BefestigteFlaecheProzent;
			set
			{
				if (EvdaniaObjekt.BefestigteFlaecheProzent != value)
				{
					NotifyPropertyChangeStarted("BefestigteFlaecheProzent");
					EvdaniaObjekt.BefestigteFlaecheProzent = value;
					OnPropertyChanged("BefestigteFlaecheProzent");
					NotifyPropertyChangeFinished("BefestigteFlaecheProzent");
				}
			}
		}

		public double Befestigungsgrad2 => EvdaniaObjekt.Befestigungsgrad2;

		public int? Color
		{
			get => EvdaniaObjekt.Color;
			set
			{
				if (EvdaniaObjekt.Color != value)
				{
					NotifyPropertyChangeStarted("Color");
					EvdaniaObjekt.Color = value;
					OnPropertyChanged("Color");
					NotifyPropertyChangeFinished("Color");
				}
			}
		}

		public System.Drawing.Color? DisplayColor => EvdaniaObjekt.DisplayColor;

		public short? ColorIndex
		{
			get => EvdaniaObjekt.ColorIndex;
			set
			{
				if (EvdaniaObjekt.ColorIndex != value)
				{
					NotifyPropertyChangeStarted("ColorIndex");
					EvdaniaObjekt.ColorIndex = value;
					OnPropertyChanged("ColorIndex");
					NotifyPropertyChangeFinished("ColorIndex");
				}
			}
		}

		public bool Visible
		{
			get => EvdaniaObjekt.Visible;
			set
			{
				if (EvdaniaObjekt.Visible != value)
				{
					NotifyPropertyChangeStarted("Visible");
					EvdaniaObjekt.Visible = value;
					OnPropertyChanged("Visible");
					NotifyPropertyChangeFinished("Visible");
				}
			}
		}

		public string ColorLayerName
		{
			get => EvdaniaObjekt.ColorLayerName;
			set
			{
				if (EvdaniaObjekt.ColorLayerName != value)
				{
					NotifyPropertyChangeStarted("ColorLayerName");
					EvdaniaObjekt.ColorLayerName = value;
					OnPropertyChanged("ColorLayerName");
					NotifyPropertyChangeFinished("ColorLayerName");
				}
			}
		}

		public DateTime LastModified
		{
			get => EvdaniaObjekt.LastModified;
			set
			{
				if (EvdaniaObjekt.LastModified != value)
				{
					NotifyPropertyChangeStarted("LastModified");
					EvdaniaObjekt.LastModified = value;
					OnPropertyChanged("LastModified");
					NotifyPropertyChangeFinished("LastModified");
				}
			}
		}

		public Evdania.Business.Framework.BaseEntity.ERecordState StateModelDB => EvdaniaObjekt.StateModelDB;

		public string Objektart => EvdaniaObjekt.Objektart;

		public Evdania.Business.Framework.AcceptPendingChangeHandler PendingChange
		{
			get => EvdaniaObjekt.PendingChange;
			set
			{
				if (EvdaniaObjekt.PendingChange != value)
				{
					NotifyPropertyChangeStarted("PendingChange");
					EvdaniaObjekt.PendingChange = value;
					OnPropertyChanged("PendingChange");
					NotifyPropertyChangeFinished("PendingChange");
				}
			}
		}
	}
}

/*
 * View-model base for an edge between an upper and a lower node. It exposes the floor and top
 * heights of both nodes, forwards their changes, and passes edits of the node names to abstract
 * setters that derived classes implement. The constructor subscribes to PropertyChanged on both
 * current node objects. OnEntityPropertyChanged moves those subscriptions when a node reference is
 * replaced, and Cleanup removes them, so Cleanup must run before the view model is released.
 * Commands swap the two nodes after confirmation and show the characteristic curve.
 */
using System.ComponentModel;
using evdania.Gui.Wpf.Properties;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using System.Windows.Input;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
	internal abstract class KantenViewModelBase<T> : ElementsViewModelBase<T>
		where T : KanteDO
	{
		#region Fields

		/// <summary>
		/// The node objects currently subscribed to. They are kept separately because the entity's
		/// reference already points to the new node when the change arrives, and the old node must
		/// still be unsubscribed.
		/// </summary>
		private KnotenDO _knotenOben;
		private KnotenDO _knotenUnten;

		#endregion // Fields


		#region Constructor

		protected KantenViewModelBase(EvdaniaSystem system, T kante)
			: base(system, kante)
		{
			_knotenOben = EvdaniaObjekt.SchachtObenRef;
			_knotenUnten = EvdaniaObjekt.SchachtUntenRef;

			// A missing node (null reference) simply gets no subscription.
			if (_knotenOben != null)
			{
				_knotenOben.PropertyChanged += KnotenObenOnPropertyChanged;
			}

			if (_knotenUnten != null)
			{
				_knotenUnten.PropertyChanged += KnotenUntenOnPropertyChanged;
			}
		}

		#endregion // Constructor


		#region Methods

		/// <summary>
		/// For SchachtOben or SchachtUnten, an interactive pick starts whose callback writes the
		/// chosen node into the matching reference. Other property names are ignored.
		/// </summary>
		protected override void StartAssignment(string propertyName)
		{
			if (propertyName == nameof(KanteDO.SchachtOben))
			{
				CustomActions.StartAssignment<KnotenDO>(entity => EvdaniaObjekt.SchachtObenRef = entity);
			}
			else if (propertyName == nameof(KanteDO.SchachtUnten))
			{
				CustomActions.StartAssignment<KnotenDO>(entity => EvdaniaObjekt.SchachtUntenRef = entity);
			}
		}

		#region SchachtOben, SchachtUnten

		/// <summary>
		/// The setters return true when the new name was accepted. Only then is a notification
		/// raised.
		/// </summary>
		protected abstract bool SetSchachtOben(string schachtOben);

		protected abstract bool SetSchachtUnten(string schachtUnten);

		#endregion // SchachtOben, SchachtUnten

		#endregion // Methods


		#region Properties

		public string Hoehenbezugssystem
		{
			// Read from a global setting, so it is the same for every edge.
			get { return EvdaniaSystem.HoehenbezugssystemGlobal; }
		}

		#region Ereignisbilanzierung

		public bool IsEreignisIndividuell
		{
			// True when there is no entity. Otherwise both flags must be set: Ereignisbilanzierung
			// true with EreignisIndividuell false gives false.
			get { return EvdaniaObjekt == null || (EvdaniaObjekt.Ereignisbilanzierung && EvdaniaObjekt.EreignisIndividuell); }
		}

		#endregion // Ereignisbilanzierung

		#region Sohlhöhe, Deckelhöhe

		public double? SohlhoeheSchachtOben
		{
			// The height properties are null while the corresponding node reference is empty.
			get { return EvdaniaObjekt.SchachtObenRef?.Sohlhoehe0; }
		}

		public double? SohlhoeheSchachtUnten
		{
			get { return EvdaniaObjekt.SchachtUntenRef?.Sohlhoehe0; }
		}


		public double? DeckelhoeheSchachtOben
		{
			get { return EvdaniaObjekt.SchachtObenRef?.ObereHoehe0; }
		}

		public double? DeckelhoeheSchachtUnten
		{
			get { return EvdaniaObjekt.SchachtUntenRef?.ObereHoehe0; }
		}

		/// <summary>
		/// Maps node changes to edge properties: Sohlhoehe refreshes the floor height, and
		/// Gelaendehoehe or Deckelhoehe refreshes the top height.
		/// </summary>
		private void KnotenObenOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(KnotenDO.Sohlhoehe))
			{
				OnPropertyChanged(nameof(SohlhoeheSchachtOben));
			}
			else if (e.PropertyName == nameof(KnotenDO.Gelaendehoehe) || e.PropertyName == nameof(SchachtDO.Deckelhoehe))
			{
				OnPropertyChanged(nameof(DeckelhoeheSchachtOben));
			}
		}

		private void KnotenUntenOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(KnotenDO.Sohlhoehe))
			{
				OnPropertyChanged(nameof(SohlhoeheSchachtUnten));
			}
			else if (e.PropertyName == nameof(KnotenDO.Gelaendehoehe) || e.PropertyName == nameof(SchachtDO.Deckelhoehe))
			{
				OnPropertyChanged(nameof(DeckelhoeheSchachtUnten));
			}
		}

		#endregion // Sohlhöhe, Deckelhöhe

		#endregion // Properties


		#region Event handlers

		protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnEntityPropertyChanged(sender, e);

			// The heights are re-announced first, then the old node is detached and the new one
			// attached. Without the detach, edits on the old node would still reach this view
			// model, and the old node's event would keep it referenced.
			if (e.PropertyName == nameof(this.EvdaniaObjekt.SchachtObenRef))
			{
				OnPropertyChanged(nameof(SohlhoeheSchachtOben));
				OnPropertyChanged(nameof(DeckelhoeheSchachtOben));

				if (_knotenOben != null)
				{
					_knotenOben.PropertyChanged -= KnotenObenOnPropertyChanged;
				}

				_knotenOben = EvdaniaObjekt.SchachtObenRef;

				if (_knotenOben != null)
				{
					_knotenOben.PropertyChanged += KnotenObenOnPropertyChanged;
				}
			}
			else if (e.PropertyName == nameof(this.EvdaniaObjekt.SchachtUntenRef))
			{
				OnPropertyChanged(nameof(SohlhoeheSchachtUnten));
				OnPropertyChanged(nameof(DeckelhoeheSchachtUnten));

				if (_knotenUnten != null)
				{
					_knotenUnten.PropertyChanged -= KnotenUntenOnPropertyChanged;
				}

				_knotenUnten = EvdaniaObjekt.SchachtUntenRef;

				if (_knotenUnten != null)
				{
					_knotenUnten.PropertyChanged += KnotenUntenOnPropertyChanged;
				}
			}
			else if (e.PropertyName == nameof(this.EvdaniaObjekt.Ereignisbilanzierung) ||
					 e.PropertyName == nameof(this.EvdaniaObjekt.EreignisIndividuell))
			{
				OnPropertyChanged(nameof(IsEreignisIndividuell));
			}
			else if (e.PropertyName == nameof(KanteDO.SchachtOben))
			{
				OnPropertyChanged(nameof(this.SchachtObenWithUserVerification));
			}
			else if (e.PropertyName == nameof(KanteDO.SchachtUnten))
			{
				OnPropertyChanged(nameof(this.SchachtUntenWithUserVerification));
			}
		}

		/// <summary>
		/// Detaches both node handlers after the base cleanup.
		/// </summary>
		public override void Cleanup()
		{
			base.Cleanup();

			if (_knotenOben != null)
			{
				_knotenOben.PropertyChanged -= KnotenObenOnPropertyChanged;
			}

			if (_knotenUnten != null)
			{
				_knotenUnten.PropertyChanged -= KnotenUntenOnPropertyChanged;
			}
		}

		#endregion // Event handlers


		#region Commands

		#region Tauschen

		public ICommand SwitchNodesCommand
		{
			get { return new CommunityToolkit.Mvvm.Input.RelayCommand(SwitchNodes); }
		}

		private void SwitchNodes()
		{
			if (System.Windows.MessageBox.Show(Properties.Resources.SchaechteTauschenFrage, Properties.Resources.SchaechteTauschen, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
			{
				string userInteraction = Properties.Resources.SchaechteTauschen;

				// The swap runs inside the interaction token named after the action. The token is
				// disposed when the block ends, also if the swap throws.
				using (GetUserInteractionToken(userInteraction))
				{
					EvdaniaObjekt.SchaechteTauschen();
				}
			}
		}

		#endregion // Tauschen

		#region Kennlinien

		public CommunityToolkit.Mvvm.Input.IRelayCommand ShowKennlinieCommand
		{
			get { return new CommunityToolkit.Mvvm.Input.RelayCommand( ShowKennlinie); }
		}

		private void ShowKennlinie()
		{
			EditorManager.ShowSonderbauwerkKennlinie(EvdaniaObjekt);
		}

		public System.Windows.Visibility ButtonKennlinieVisibility
		{
			get
			{
				// The button is visible only when HelperClassBase.HE7intern() returns true.
				if (!HelperClassBase.HE7intern())
				{
					return System.Windows.Visibility.Collapsed;
				}

				return System.Windows.Visibility.Visible;
			}
		}

		#endregion // Kennlinien

		#region SchachtOben, SchachtUnten

		public string SchachtObenWithUserVerification
		{
			get { return EvdaniaObjekt.SchachtOben; }
			// Unchanged values are skipped. Otherwise SetSchachtOben decides, and the notification
			// follows only on success.
			set
			{
				if (EvdaniaObjekt.SchachtOben != value)
				{
					if (SetSchachtOben(value))
					{
						OnPropertyChanged(nameof(SchachtObenWithUserVerification));
					}
				}
			}
		}

		public string SchachtUntenWithUserVerification
		{
			get { return EvdaniaObjekt.SchachtUnten; }
			// Same flow for the lower node, through SetSchachtUnten.
			set
			{
				if (EvdaniaObjekt.SchachtUnten != value)
				{
					if (SetSchachtUnten(value))
					{
						OnPropertyChanged(nameof(SchachtUntenWithUserVerification));
					}
				}
			}
		}

		#endregion // SchachtOben, SchachtUnten

		#endregion // Commands
	}
}

/*
 * Shows an edge that has a cross-section profile in an object dialog. It keeps a rendered profile
 * image plus derived flags, brushes, labels and a list of selectable special profiles, all
 * computed from the entity's profile type and special-profile reference. Init builds the first
 * image. After that, OnEntityPropertyChanged redraws the image when a geometry or profile field
 * changes and raises notifications for the derived properties, so bound controls read them again.
 * Changing the profile type also clears the special-profile reference.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using evdania.Gui.Wpf.Properties;
using Evdania.Extran.Simulation;
using Evdania.Extran.Data.DataObjects;

using evdania.Gui.Wpf.Styles;
using evdania.Gui.Wpf.Util;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
	/// <summary>
	/// Basisklasse für ViewModels von Kanten mit Profilen
	/// </summary>
	internal abstract class KanteProfilViewModel<T> : KantenViewModelBase<T>
		where T : KanteProfilDO
	{
		#region Fields

		/// <summary>
		/// Cached image; the setter raises a notification only when the value actually changes.
		/// </summary>
		private ImageSource _profileImage;

		#endregion // Fields


		#region Constructor

		protected KanteProfilViewModel(Evdania.Business.Framework.EvdaniaSystem system, T kante)
			: base(system, kante)
		{
		}

		#endregion // Constructor


		#region Override

		public override void Init(IObjectDialogViewModelProperties p)
		{
			base.Init(p);

			// The first image is built after base initialisation. GetProfileImage returns null
			// while EditorManager is unset.
			ProfileImage = GetProfileImage();
		}

		#endregion // Override

		#region Event handlers

		protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
		{			
			base.OnEntityPropertyChanged(sender, e);

			var name = e.PropertyName;
			// These names decide when the image is redrawn. Matching is by name string only, so a
			// MaxOeffnungsweite change from a gate entity also triggers a redraw.
			var neededpn = new HashSet<string>()
			{
				nameof(KanteProfilDO.Geometrie1),
				nameof(KanteProfilDO.Geometrie2),
				nameof(KanteProfilDO.Geometrie3),
				nameof(KanteProfilDO.Geometrie4),
				nameof(KanteProfilDO.Profiltyp),
				nameof(KanteProfilDO.SonderprofilbezeichnungRef),
				nameof(SchieberDO.MaxOeffnungsweite),
			};

			if (neededpn.Contains(name))
			{
				ProfileImage = GetProfileImage();
			}

			// The profile type decides which geometry fields apply, their colours and labels, and
			// which special profiles can be chosen. Every one of those properties is re-announced
			// here.
			if (e.PropertyName == nameof(KanteProfilDO.Profiltyp))
			{
				OnPropertyChanged(nameof(SonderprofilEnabled));
				// Cleared because the list of choices switches with the type, so a reference
				// picked under the previous type is dropped.
				EvdaniaObjekt.SonderprofilbezeichnungRef = null;
				OnPropertyChanged(nameof(CompatibleProfiles));
				
				OnPropertyChanged(nameof(Geometrie1Enabled));
				OnPropertyChanged(nameof(Geometrie1Color));
			
				OnPropertyChanged(nameof(Geometrie2Enabled));
				OnPropertyChanged(nameof(Geometrie2Color));
				OnPropertyChanged(nameof(Geometrie2Label));
				OnPropertyChanged( nameof (Geometrie2UnitVisibility));

				OnPropertyChanged(nameof(Geometrie3Enabled));
				OnPropertyChanged(nameof(Geometrie3Color));
			
				OnPropertyChanged(nameof(Geometrie4Enabled));
				OnPropertyChanged(nameof(Geometrie4Color));
			}

			// Geometrie1Enabled reads Normiert from the referenced profile, so a new reference can
			// change it.
			if (e.PropertyName == nameof(KanteProfilDO.SonderprofilbezeichnungRef))
			{
				OnPropertyChanged(nameof(Geometrie1Color));
				OnPropertyChanged(nameof(Geometrie1Enabled));
			}
		}

		#endregion // Event handlers


		#region Properties

		public ImageSource ProfileImage
		{
			get => _profileImage;

			set
			{
				if (Equals(value, _profileImage))
				{
					return;
				}

				_profileImage = value;
				OnPropertyChanged(nameof(ProfileImage));
			}
		}

		#region Sonderprofil

		public bool SonderprofilEnabled
		{
			get
			{
				// The raw code 901 is handled the same way as Sonderprofil here, in
				// Geometrie1Enabled and in GetListOfSonderprofile.
				return EvdaniaObjekt.Profiltyp == EProfiltyp.Sonderprofil_neu ||
					   EvdaniaObjekt.Profiltyp == EProfiltyp.Sonderprofil ||
					   (int)EvdaniaObjekt.Profiltyp == 901;
			}
		}

		public System.Collections.Generic.List<SonderprofilDO> CompatibleProfiles
		{
			get
			{
				// Builds a new list on every read and returns null for types that take no special
				// profile.
				return GetListOfSonderprofile();
			}
		}

		public bool Geometrie1Enabled
		{
			get
			{
				bool enabled;

				// For example, Sonderprofil_neu with a reference whose Normiert is false gives
				// false. Sonderprofil_neu without a reference falls through to true. Sonderprofil
				// or 901 are always false.
				if (EvdaniaObjekt.Profiltyp == EProfiltyp.Sonderprofil ||
					(int)EvdaniaObjekt.Profiltyp == 901)
				{
					return false;
				}
				else if (EvdaniaObjekt.Profiltyp == EProfiltyp.Sonderprofil_neu && EvdaniaObjekt.SonderprofilbezeichnungRef != null)
				{
					enabled = EvdaniaObjekt.SonderprofilbezeichnungRef.Normiert;
				}
				else
				{
					enabled = true;
				}

				return enabled;
			}
		}

		public Brush Geometrie1Color
		{
			get
			{
				// Enabled fields get NotOptionalColor and the others get OptionalColor. The
				// Geometrie2–4 colours follow the same rule.
				return Geometrie1Enabled ? ColorDefinitions.NotOptionalColor : ColorDefinitions.OptionalColor;
			}
		}

		public bool Geometrie2Enabled
		{
			get
			{
				// Type codes whose second geometry value is used. Some are compared as raw
				// integers, including 0.
				return (int)EvdaniaObjekt.Profiltyp == 900 ||
					(int)EvdaniaObjekt.Profiltyp == 2 ||
					EvdaniaObjekt.Profiltyp == EProfiltyp.ssZwei_Halbellipsen ||
					(int)EvdaniaObjekt.Profiltyp == 52 ||
					(int)EvdaniaObjekt.Profiltyp == 51 ||
					(int)EvdaniaObjekt.Profiltyp == 53 ||
					(int)EvdaniaObjekt.Profiltyp == 54 ||
					(int)EvdaniaObjekt.Profiltyp == 55 ||
					(int)EvdaniaObjekt.Profiltyp == 57 ||
					(int)EvdaniaObjekt.Profiltyp == 61 ||
                    EvdaniaObjekt.Profiltyp == 0 ||
					EvdaniaObjekt.Profiltyp == EProfiltyp.ssEiprofil ||
					EvdaniaObjekt.Profiltyp == EProfiltyp.ssEiBiologisch ||
					EvdaniaObjekt.Profiltyp == EProfiltyp.ssStumpfeiVollstrahl;
			}
		}

		public string Geometrie2Label
		{
			get
			{
				// For ssZwei_Halbellipsen the second field holds RauheitC instead of a width, so
				// its unit is hidden as well (see Geometrie2UnitVisibility).
				return EvdaniaObjekt.Profiltyp == EProfiltyp.ssZwei_Halbellipsen ? Resources.RauheitC : Resources.Profilbreite;
			}
		}

		public Visibility Geometrie2UnitVisibility
		{
			get
			{
				return EvdaniaObjekt.Profiltyp == EProfiltyp.ssZwei_Halbellipsen ? Visibility.Collapsed : Visibility.Visible;
			}
		}

		private System.Collections.Generic.List<SonderprofilDO> GetListOfSonderprofile()
		{
			if (EvdaniaObjekt.Profiltyp == EProfiltyp.Sonderprofil_neu)
			{
				// Sonderprofil_neu offers every special profile except OffenesSonderprofilDO
				// instances.
				return _system.GetEnum<SonderprofilDO>().Where(p => (p is OffenesSonderprofilDO) == false).ToList();
			}
			else if (EvdaniaObjekt.Profiltyp == EProfiltyp.Sonderprofil ||
					 (int)EvdaniaObjekt.Profiltyp == 901)
			{
				// Sonderprofil and 901 offer only open special profiles, copied into a list of the
				// base type so both branches return the same list type.
				var list = new List<SonderprofilDO>();
				var clOffeneProfile = _system.GetList<OffenesSonderprofilDO>();
				list.AddRange(clOffeneProfile);
				return list;
			}
			else
			{
				return null;
			}
		}

		public Brush Geometrie2Color
		{
			get
			{
				return Geometrie2Enabled ? ColorDefinitions.NotOptionalColor : ColorDefinitions.OptionalColor;
			}
		}

		public bool Geometrie3Enabled
		{
			get
			{
				// The third value applies to code 900 and the three listed types. The fourth
				// applies to code 900 only.
				return (int)EvdaniaObjekt.Profiltyp == 900 ||
					EvdaniaObjekt.Profiltyp == EProfiltyp.ssEiprofil ||
					EvdaniaObjekt.Profiltyp == EProfiltyp.ssEiBiologisch ||
					EvdaniaObjekt.Profiltyp == EProfiltyp.ssStumpfeiVollstrahl;
			}
		}

		public Brush Geometrie3Color
		{
			get
			{
				return Geometrie3Enabled ? ColorDefinitions.NotOptionalColor : ColorDefinitions.OptionalColor;
			}
		}

		public bool Geometrie4Enabled
		{
			get
			{
				return (int)EvdaniaObjekt.Profiltyp == 900;
			}
		}

		public Brush Geometrie4Color
		{
			get
			{
				return Geometrie4Enabled ? ColorDefinitions.NotOptionalColor : ColorDefinitions.OptionalColor;
			}
		}

		#endregion // Sonderprofil
		#endregion // Properties


		#region Commands

		#region CopyProfileToClipboard

		public CommunityToolkit.Mvvm.Input.IRelayCommand CopyProfilToClipboardCommand
		{
			// A new command object is created on each read.
			get { return new CommunityToolkit.Mvvm.Input.RelayCommand(CopyProfilToClipboard); }
		}

		private void CopyProfilToClipboard()
		{
			// Copies only after the user answers Yes.
			if (System.Windows.MessageBox.Show(Resources.FrageProfilgrafikKopieren, Resources.Information,
											   System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
			{
				EditorManager.CopyCrossSectionToClipboard(EvdaniaObjekt);
			}
		}

		#endregion // CopyProfileToClipboard

		#endregion // Commands


		#region helper

		/// <summary>
		/// Returns null when EditorManager or the bitmap it returns is null. Otherwise the bitmap
		/// is converted into a WPF ImageSource.
		/// </summary>
		private ImageSource GetProfileImage()
		{
			var bmp = EditorManager?.GetProfilImage(EvdaniaObjekt);

			return bmp == null ? null : BitmapConvertionHelper.ConvertBitmapToImageSource(bmp);
		}

		#endregion helper
	}
}

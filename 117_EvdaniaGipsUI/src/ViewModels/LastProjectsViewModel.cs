/*
 * Backs the recent-projects list: setting ProjectPaths rebuilds LastProjects as Project entries
 * whose commands forward the entry's path to static Action hooks supplied by the host. Those hooks
 * and the icon URIs are static, so every instance shares them. Whether an entry can be opened
 * depends on sibling .dwg and .idbm files existing next to the path. ActiveProject marks the
 * matching entry, and selecting an entry asks for confirmation before opening it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Evdania.Gips.UI.Properties;

namespace Evdania.Gips.UI.ViewModels
{
	public class LastProjectsViewModel : INotifyPropertyChanged
	{
		private Project selectedItem;
		private string activeProject;
		private ObservableCollection<Project> lastProjects;

		public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

        /// <summary>
        /// Acts as click-to-open: selecting an entry other than the active one asks for
        /// confirmation and then runs its OpenProject command. The field is set back to null
        /// afterwards with no notification, so the getter returns null once the setter has
        /// finished.
        /// </summary>
        public Project SelectedItem
		{
			get { return selectedItem; }
			set
			{
				selectedItem = value;
				OnPropertyChanged("SelectedItem");
				if (selectedItem != null && selectedItem.FullName != ActiveProject)
				{
					if (selectedItem.OpenProject.CanExecute(SelectedItem))
					{
						if (MessageBox.Show(string.Format(Resources.Project0OpenQuestion, selectedItem.FullName), "GIPS", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
						{
							selectedItem.OpenProject.Execute(selectedItem);
						}
					}
				}
				selectedItem = null;
			}
		}

		/// <summary>
		/// Write-only. A null or empty list gives an empty LastProjects. Each lambda captures its
		/// own path. The icons are copied from the static URIs at build time, so later changes to
		/// those statics do not reach existing entries.
		/// </summary>
		public List<string> ProjectPaths
		{
			set
			{
				ObservableCollection<Project> projects = new ObservableCollection<Project>();

				if (value?.Count > 0)
				{
					value.ForEach(ent =>
					{
						Project gl = new Project
							{
								FullName = ent,

								OpenProject = new RelayCommand((x) => CanOpened(ent), (uc) =>
								{
									OpenProjectFile?.Invoke(ent);
								}),
								OpenProjectFolder = new RelayCommand((x) => true, (uc) =>
								{
									OpenProjectFolder(ent);
								}),

								RemoveFromRecentFileList = new RelayCommand((x) => true, (uc) =>
								{
									RemoveFromRecentFileList?.Invoke(ent);
									// Removes the first entry with this path; with duplicate paths
									// only one goes.
									LastProjects.Remove(LastProjects.ToList().Find(projekt => projekt.FullName == ent));
								}),

								OpenWithHEEditor = new RelayCommand((x) => CanOpenedWithHEEditor(ent), (uc) =>
								{
									OpenWithHEEditor?.Invoke(ent);
								}),

								OpenImage = OpenImage,
								ClearImage = ClearImage,
								DirectoryImage = DirectoryImage,
								IsActive = ent == ActiveProject
							};

						projects.Add(gl);
					});
				}

				LastProjects = projects;
			}
		}


		public string ActiveProject
		{
			get { return activeProject; }
			set
			{
				activeProject = value;
				OnPropertyChanged("ActiveProject");

				// Updates the existing entries. ProjectPaths sets IsActive from the current value
				// when it builds them, so the two setters can be called in either order.
				LastProjects?.ToList().ForEach(ent => ent.IsActive = ent.FullName == activeProject);
			}
		}

		public static Action<string> OpenProjectFile { get; set; }

		public static Action<string> RemoveFromRecentFileList { get; set; }

		public static Action<string> OpenWithHEEditor { get; set; }

        public static Action ClearRecentFileListAction { get; set; }

        // LastProjectsTab
        public ICommand ClearList
		{
			// Each read builds a new command, which runs the host hook and then empties the
			// current list.
			get
			{
				return new RelayCommand((canExecute) => true,
								  (uc) =>
								  {
                                      ClearRecentFileListAction?.Invoke();
                                      LastProjects.Clear();
								  }
							 );
			}
		}

		/// <summary>
		/// Swaps the extension for .idbm, e.g. "C:\\p\\net.xyz" is checked as "C:\\p\\net.idbm"; a
		/// path without an extension just gets ".idbm" appended. The entry is also unavailable when
		/// no editor hook is set.
		/// </summary>
		internal static bool CanOpenedWithHEEditor(string str)
		{
			FileInfo fileInfo = new FileInfo(str);
			FileInfo idbinfo = new FileInfo(str.Substring(0, str.Length - fileInfo.Extension.Length) + ".idbm");

			if (!idbinfo.Exists) return false;
			if (OpenWithHEEditor == null) return false;

			return true;
		}

		/// <summary>
		/// Opens Explorer on the file's directory. Any exception is swallowed, so failures are
		/// silent.
		/// </summary>
		public static void OpenProjectFolder(string file)
		{
			try
			{
				var dir = Path.GetDirectoryName(file);
				Process.Start("explorer.exe", dir);
			}
			catch (Exception)
			{
				return;
			}
		}

		public string TitleTab
		{
			get
			{
				return Resources.TitleLastProjectsTab;
			}
		}

		public string Title
		{
			get
			{
				return $"{Resources.TitleLastProjectsTab}:";
			}
		}

		public ObservableCollection<Project> LastProjects
		{
			get { return lastProjects; }
			set
			{
				lastProjects = value;
				OnPropertyChanged("LastProjects");
			}
		}

		/// <summary>
		/// True only when both the .dwg and the .idbm files with the same base path exist. The file
		/// system is queried on every call.
		/// </summary>
		internal static bool CanOpened(string str)
		{
			FileInfo fileInfo = new FileInfo(str);
			FileInfo dwgInfo = new FileInfo(str.Substring(0, str.Length - fileInfo.Extension.Length) + ".dwg");
			FileInfo idbinfo = new FileInfo(str.Substring(0, str.Length - fileInfo.Extension.Length) + ".idbm");

			if (!dwgInfo.Exists) return false;
			if (!idbinfo.Exists) return false;

			return true;
		}

		public static Uri OpenImage { get; set; }

		public static Uri ClearImage { get; set; }

		public static Uri DirectoryImage { get; set; }

		public static string GetCompatibleVersion()
		{
			var version = Assembly.GetExecutingAssembly().GetName().Version;
			var compatibleVersion = $"{version.Major}.{version.Minor}";
			return compatibleVersion;
		}

		/// <summary>
		/// Removes the first item of a three-item menu when no editor hook exists. After the
		/// removal the count is two, so later openings of the same menu remove nothing more.
		/// </summary>
		public void Contextmenu_Opened(object sender, RoutedEventArgs e)
		{
			var contextmenu = sender as ContextMenu;
			if (contextmenu != null)
			{
				// no CN Editor => no "Open With ..." item
				if (OpenWithHEEditor == null && contextmenu.Items.Count == 3)
				{
					contextmenu.Items.RemoveAt(0);
				}
			}
		}
	}

	/// <summary>
	/// One recent-project entry, with its commands and icons assigned by
	/// LastProjectsViewModel.ProjectPaths.
	/// </summary>
	public class Project : INotifyPropertyChanged
	{
		private bool active;

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
		}
		
		public string Name 
		{ 
			get 
			{
				// Text after the last backslash; a path without one gives LastIndexOf -1, so the
				// whole string is returned.
				return FullName.Substring(FullName.LastIndexOf('\\') + 1);
			}
		}

		public string FullName { get; set; }

		/// <summary>
		/// The cannot-open text takes precedence over the opened marker. This getter also checks
		/// the file system each time it is read.
		/// </summary>
		public string FullNameTooltip 
		{ 
			get 
			{
				string tooltip = FullName;
				if (!LastProjectsViewModel.CanOpened(FullName))
				{
					return $"{Resources.ProjectCantOpened} - {FullName}";
				}
				else if (IsActive)
				{
					return $"{FullName} ({Resources.Opened})";
				}
				return tooltip;
			} 
		}

		public string OpenTooltip
		{
			get
			{
				return $"{Resources.Projekt} {FullName} {Resources.Oeffnen}";
			}
		}

        public ICommand OpenProject { get; set; }

		public ICommand OpenProjectFolder { get; set; }

		public ICommand RemoveFromRecentFileList { get; set; }

		public ICommand OpenWithHEEditor { get; set; }

		public RoutedCommand ContextMenuOpend { get; set; }

		public Uri OpenImage { get; set; }

		public Uri ClearImage { get; set; }

		public Uri DirectoryImage { get; set; }

		public string OpenWithHEEditorText
		{
			get
			{
				// Puts the major.minor version in place of the "x.x" placeholder in the resource
				// text.
				return Resources.OpenWithHEEditor.Replace("x.x", LastProjectsViewModel.GetCompatibleVersion());
			}
		}

		public bool IsActive
		{
			get { return active; }
			set
			{
				if (value != active)
				{
					active = value;
					OnPropertyChanged("IsActive");
					// FullNameTooltip depends on IsActive, so bindings to it are refreshed as
					// well.
					OnPropertyChanged("FullNameTooltip");
				}
			}
		}
	}
}

/*
 * Keeps a process-wide set of admin user names, lowercased so lookups ignore case, and stores it
 * in admin.txt in the stage directory only when this process is the distributor.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Evdania.VerteiltesRechnen.Core
{
    public class AdminListe
	{
		private static AdminListe _instance;
		private HashSet<string> liste;

		public static AdminListe Instance
		{
			get { 
				if (_instance == null)
				{
					_instance = new AdminListe();
				}
				return _instance; 
			}
		}

		/// <summary>
		/// The name must not be null, since it is lowercased before the lookup; "Alice" and "alice"
		/// match the same entry.
		/// </summary>
		public bool IsAdmin(string user)
		{
			return liste.Contains(user.ToLower());
		}

		public void AddAdmin(string user)
		{
			liste.Add(user.ToLower());
		}

		public void RemoveAdmin(string user)
		{
			liste.Remove(user.ToLower());
		}

		public void Save()
		{
			if (GlobalSettings.Instance.IsDistributor)
			{
				var datadir = GlobalSettings.Instance.StageDirectory;
				using (var sw = new StreamWriter(datadir + @"\admin.txt"))
				{
					foreach (var user in liste)
					{
						sw.WriteLine(user);
					}
				}
			}
		}

		/// <summary>
		/// Clears the set first, so the file replaces what is in memory; a missing file leaves the
		/// set empty and blank lines are skipped.
		/// </summary>
		private void Read()
		{
			if (GlobalSettings.Instance.IsDistributor)
			{
				var datadir = GlobalSettings.Instance.StageDirectory;
				liste.Clear();
				var file = datadir + @"\admin.txt";
				if (File.Exists(file))
				{
					using (var sr = new StreamReader(file))
					{
						while (!sr.EndOfStream)
						{
							var line = sr.ReadLine();
							if (!string.IsNullOrEmpty(line))
							{
								liste.Add(line.ToLower());
							}
						}
					}
				}
			}
		}

		private AdminListe()
		{
			liste = new HashSet<string>();
			if (GlobalSettings.Instance.IsDistributor)
			{
				Read();
			}
		}
	}
}

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Evdania.VerteiltesRechnen.Core.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;
		
		internal Resources()
		{
		}
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Evdania.VerteiltesRechnen.Core.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}
		
		internal static string errErgebnisdatenbank
		{
			get { return ResourceManager.GetString("errErgebnisdatenbank", resourceCulture); }
		}
		
		internal static string errFileTransferOpen
		{
			get { return ResourceManager.GetString("errFileTransferOpen", resourceCulture); }
		}
		
		internal static string errWorkerList
		{
			get { return ResourceManager.GetString("errWorkerList", resourceCulture); }
		}
		
		internal static string errWorkerOpen
		{
			get { return ResourceManager.GetString("errWorkerOpen", resourceCulture); }
		}
		
		internal static string heNichtInstalliert
		{
			get { return ResourceManager.GetString("heNichtInstalliert", resourceCulture); }
		}
		
		internal static string jobListDirectory
		{
			get { return ResourceManager.GetString("jobListDirectory", resourceCulture); }
		}
		
		internal static string jobListError
		{
			get { return ResourceManager.GetString("jobListError", resourceCulture); }
		}
		
		internal static string jobListOldDirectory
		{
			get { return ResourceManager.GetString("jobListOldDirectory", resourceCulture); }
		}
		
		internal static string licAbgelaufen
		{
			get { return ResourceManager.GetString("licAbgelaufen", resourceCulture); }
		}
		
		internal static string licDemo
		{
			get { return ResourceManager.GetString("licDemo", resourceCulture); }
		}
		
		internal static string licInvalid
		{
			get { return ResourceManager.GetString("licInvalid", resourceCulture); }
		}
		
		internal static string licManipuliert
		{
			get { return ResourceManager.GetString("licManipuliert", resourceCulture); }
		}
		
		internal static string licNoFree
		{
			get { return ResourceManager.GetString("licNoFree", resourceCulture); }
		}
		
		internal static string licUnknownError
		{
			get { return ResourceManager.GetString("licUnknownError", resourceCulture); }
		}
		
		internal static string warnOpenWorker
		{
			get { return ResourceManager.GetString("warnOpenWorker", resourceCulture); }
		}
	}
}

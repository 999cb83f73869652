/*
 * Reads the GUID attribute of an assembly file without loading that file into the calling
 * AppDomain. GetGuid checks that the file exists and hands it to DoGetGuid. DoGetGuid runs
 * GetAssemblyGuid in a new domain through DoCallBack, reads the result from that domain's data and
 * unloads the domain. GetGuidFromAssembly scans the assembly's attribute data for a GuidAttribute
 * with a string argument. GetNewGuid makes a fresh GUID string and is independent of the rest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Reflection.Emit;
using System.Security.Policy;

namespace DranoNor
{
	/// <summary>
	/// Reads an assembly's GUID inside a separate, shadow-copied AppDomain that is unloaded
	/// afterwards. The helper is serialized into that domain, so the assembly is loaded there.
	/// </summary>
	[Serializable]
	public class GuidHelper
	{
		private string AssemblyFileName;
		private string AssemblyGuid;
		private AppDomain domain;
		public GuidHelper() : base() { }
		/// <summary>
		/// Returns "" for a null or missing file and for a file whose GUID cannot be read.
		/// </summary>
		public string GetGuid(string fileName)
		{
			if (fileName == null || !File.Exists(fileName))
			{
				return "";
			}
			else
			{
				DoGetGuid(fileName);
				return AssemblyGuid;
			}
		}
		private void DoGetGuid(object fileName)
		{
			AppDomainSetup ad = new AppDomainSetup();
			ad.ApplicationName = "Check_Guid_Domain";
			ad.ApplicationBase = Application.StartupPath;
			ad.ShadowCopyFiles = bool.TrueString;
			// A new domain is created and unloaded for every call. The result comes back through
			// the domain's data.
			domain = AppDomain.CreateDomain(ad.ApplicationName, null, ad);
			// This must be set before DoCallBack, because the copy of this object sent into the
			// new domain carries the file name with it.
			this.AssemblyFileName = fileName.ToString();
			domain.DoCallBack(new CrossAppDomainDelegate(this.GetAssemblyGuid));
			// The callback changed only its own copy of AssemblyGuid, so the value has to be read
			// from the other domain's data before that domain is unloaded.
			AssemblyGuid = (string)domain.GetData("AssemblyGuid");
			AppDomain.Unload(domain);
			domain = null;
		}
		private void GetAssemblyGuid()
		{
			AssemblyGuid = "";
			if (AssemblyFileName != null && File.Exists(AssemblyFileName))
			{
				try
				{
					// Attribute instances cannot be created from a reflection-only assembly, so
					// the GUID is read as attribute data. Any load failure, such as a file that is
					// not a managed assembly, ends in the catch block and gives "".
					Assembly ass = Assembly.ReflectionOnlyLoadFrom(AssemblyFileName);
					AssemblyGuid = GetGuidFromAssembly(ass);
				}
				catch (Exception ex)
				{
					string s = ex.Message;
					AssemblyGuid = "";
				}
			}
			AppDomain.CurrentDomain.SetData("AssemblyGuid", AssemblyGuid);
		}
		/// <summary>
		/// Returns the string argument of the first GuidAttribute found, or "" if the assembly is
		/// null, has no attributes or has no GuidAttribute with a string first argument.
		/// </summary>
		public string GetGuidFromAssembly(Assembly ass)
		{
			string back = "";
			if (ass != null)
			{
				IList<System.Reflection.CustomAttributeData> Cal = CustomAttributeData.GetCustomAttributes(ass);
				if (Cal != null && Cal.Count > 0)
				{
					foreach (CustomAttributeData cad in Cal)
					{
						if (cad.Constructor.ReflectedType == typeof(System.Runtime.InteropServices.GuidAttribute))
						{
							if (cad.ConstructorArguments != null && cad.ConstructorArguments.Count > 0)
							{
								CustomAttributeTypedArgument ctdArg = cad.ConstructorArguments[0];
								if (ctdArg.ArgumentType == typeof(string))
								{
									back = cad.ConstructorArguments[0].Value.ToString();
									break;
								}
							}
						}
					}
				}
			}
			return back;
		}
		/// <summary>
		/// Uses Guid's default format: 32 hex digits in hyphenated groups.
		/// </summary>
		public static string GetNewGuid()
		{ return Guid.NewGuid().ToString(); }
	}
}

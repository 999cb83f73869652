/*
 * Writes a small solution to a temporary folder from three text templates, an XML C# project, a
 * setup project in brace format and a solution file, and reads it back through VsSolutionFile and
 * VsInstProjekt. App's project is made from Lib's by replacing text, becoming an executable that
 * references Lib by its project GUID. The solution's fourth entry has no project file, and only
 * three names come back. The folder is removed in finally even when an assertion fails.
 */
using System;
using System.IO;
using IXSATO.Utilities;
using Xunit;

namespace Tests
{
    public class UtilitiesTests
    {
        /// <summary>
        /// Each Config's OutputPath and the AssemblyName give the output paths checked below; App's
        /// reference points at this ProjectGuid.
        /// </summary>
        const string CsProj =
@"<VisualStudioProject>
  <CSHARP ProjectType=""Local"" ProjectGuid=""{11111111-1111-1111-1111-111111111111}"">
    <Build>
      <Settings AssemblyName=""Lib"" OutputType=""Library"" RootNamespace=""Lib"">
        <Config Name=""Debug"" OutputPath=""bin\Debug\"" />
        <Config Name=""Release"" OutputPath=""bin\Release\"" />
      </Settings>
      <References>
        <Reference Name=""System"" AssemblyName=""System"" />
      </References>
    </Build>
    <Files>
      <Include>
        <File RelPath=""AssemblyInfo.cs"" BuildAction=""Compile"" />
      </Include>
    </Files>
  </CSHARP>
</VisualStudioProject>
";

        /// <summary>
        /// Values carry the "8:" prefix and the product name holds non-ASCII text; both must come
        /// back unchanged.
        /// </summary>
        const string VdProj =
@"""DeployProject""
{
""VSVersion"" = ""3:701""
""ProjectName"" = ""8:Setup""
""Deployable""
{
    ""Product""
    {
    ""ProductName"" = ""8:Müller Antriebe""
    }
}
""Configurations""
{
    ""Debug""
    {
    ""OutputFilename"" = ""8:Debug\\Setup.msi""
    }
    ""Release""
    {
    ""OutputFilename"" = ""8:Release\\Setup.msi""
    }
}
}
";

        /// <summary>
        /// Each entry gives type GUID, name, relative path and project GUID; the result arrays
        /// follow this order, so Setup's output is at index 2.
        /// </summary>
        const string Sln =
@"Microsoft Visual Studio Solution File, Format Version 8.00
Project(""{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}"") = ""Lib"", ""Lib\Lib.csproj"", ""{11111111-1111-1111-1111-111111111111}""
	ProjectSection(ProjectDependencies) = postProject
	EndProjectSection
EndProject
Project(""{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}"") = ""App"", ""App\App.csproj"", ""{44444444-4444-4444-4444-444444444444}""
EndProject
Project(""{54435603-DBB4-11D2-8724-00A0C9A8B90C}"") = ""Setup"", ""Setup\Setup.vdproj"", ""{22222222-2222-2222-2222-222222222222}""
EndProject
Project(""{2150E333-8FDC-42A3-9474-1A3956D46DE8}"") = ""Docs"", ""Docs"", ""{33333333-3333-3333-3333-333333333333}""
EndProject
Global
EndGlobal
";

        [Fact]
        public void SolutionReadsCSharpAndSetupProjectsThroughVonText()
        {
            string dir = Path.Combine(Path.GetTempPath(), "slntest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Lib"));
            Directory.CreateDirectory(Path.Combine(dir, "Setup"));
            Directory.CreateDirectory(Path.Combine(dir, "App"));
            try
            {
                File.WriteAllText(Path.Combine(dir, "Lib", "Lib.csproj"), CsProj);
                // App, a console program, references Lib as a project
                File.WriteAllText(Path.Combine(dir, "App", "App.csproj"), CsProj.Replace("AssemblyName=\"Lib\" OutputType=\"Library\"", "AssemblyName=\"App\" OutputType=\"Exe\"")
                    .Replace("<Reference Name=\"System\" AssemblyName=\"System\" />", "<Reference Name=\"Lib\" Project=\"{11111111-1111-1111-1111-111111111111}\" />"));
                File.WriteAllText(Path.Combine(dir, "Setup", "Setup.vdproj"), VdProj);
                string sln = Path.Combine(dir, "All.sln");
                File.WriteAllText(sln, Sln);

                VsSolutionFile vs = new VsSolutionFile(sln, true);

                Assert.Equal(new[] { "Lib", "App", "Setup" }, vs.ProjektNamen);
                // The project folder joined with the file entry's RelPath.
                Assert.Equal(Path.Combine(Path.Combine(dir, "Lib"), "AssemblyInfo.cs"), vs.AssemblyInfoDateien[0]);
                // A Library output is the AssemblyName plus .dll.
                Assert.EndsWith("Lib.dll", vs.ErgebnisDateienDebug[0]);
                Assert.Contains("Setup.msi", vs.ErgebnisDateienRelease[2]);
                // references come before the project that uses them
                string[] refs = vs.ErgebnisDateienReleaseRefs("App");
                Assert.Equal(2, refs.Length);
                Assert.EndsWith("Lib.dll", refs[0]);
                // The Exe output type gives App.exe.
                Assert.EndsWith("App.exe", refs[1]);
                // the setup project's text keeps its non-ASCII characters
                Assert.Equal("8:Müller Antriebe", VsInstProjekt.VonDatei(Path.Combine(dir, "Setup", "Setup.vdproj")).Deploy.Produkt.ProductName);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}

/*
 * Reads a Visual Studio solution file, cuts its text into the blocks between Project and
 * EndProject, and turns each block into a VsProjektBasis object through VsProjektBasis.VonText.
 * Every query afterwards walks the projektDateien array that Lade fills, so Lade must have
 * succeeded before any property, indexer or Refs method is used. The Refs methods follow project
 * references, and for installer projects the GUIDs of included projects, depth first, so that a
 * project's dependencies come before the project itself in the result. The mitMsi flag decides
 * whether installer outputs appear in the output lists.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

using IXSATO.Utilities;
using PreInstaller;


namespace IXSATO.Utilities {
   
   public class VsSolutionFile {
      #region Felder
      public string DateiName = "";
      private string pfad;
      /// <summary>
      /// Filled by Lade in solution order; the name and GUID lookups return the first entry that
      /// matches.
      /// </summary>
      private VsProjektBasis[] projektDateien = null;
      /// <summary>
      /// When false, output lists leave out VsInstProjekt entries, and the Refs methods still
      /// follow an installer's included projects but omit the installer's own output file.
      /// </summary>
      private bool mitMsi;
      #endregion

      #region Konstruktor
      /// <summary>
      /// Lade runs before DateiName is assigned, so a failed load throws and no instance is
      /// created.
      /// </summary>
      public VsSolutionFile(string dateiName, bool msi) {
         mitMsi = msi;
         Lade(dateiName);
         DateiName = dateiName;
      }
      #endregion

      #region Dateioperationen
      public void Lade(string dateiName) {
         if (dateiName == null)
            throw new Exception("ungültiger Dateiname");
         if (!File.Exists(dateiName))
            throw new Exception("ungültiger Dateiname");

         // Project paths are resolved against the solution's own folder, which VonText receives as
         // pfad.
         pfad = Path.GetDirectoryName(dateiName);

         ArrayList projekte = new ArrayList();
         StreamReader sr = null;
         try {
            sr = new StreamReader(dateiName);
            string text = sr.ReadToEnd();
            // Each match runs from a Project token not followed by Section to the first EndProject
            // not followed by Section, so nested ProjectSection and EndProjectSection lines stay
            // inside one block.
            Regex regex = new Regex("Project(?!Section)((?!EndProject(?!Section))[\\S\\s])*EndProject", RegexOptions.Multiline);
            MatchCollection matches = regex.Matches(text);
            foreach (Match match in matches) {
               if (match.Success) {
                  string projText = match.Value;
                  // VonText returns null for blocks it does not turn into a project, and those
                  // blocks are skipped.
                  VsProjektBasis vsp = VsProjektBasis.VonText(projText, pfad);
                  if (vsp != null)
                     projekte.Add(vsp);
               }
            }
            // Replaces any earlier project list, so calling Lade a second time reloads the
            // solution rather than adding to it.
            projektDateien = (VsProjektBasis[])projekte.ToArray(typeof(VsProjektBasis));
         } finally {
            // Closes the reader even when VonText throws, so a failed load does not leave the
            // solution file open.
            if (sr != null) sr.Close();
         }
      }

      /// <summary>
      /// Uses only the arguments and never touches the loaded solution; the result is whatever
      /// FilesList.Serialize reports.
      /// </summary>
      public bool SpeichereDateienUnter(string[] dateien, string dateiName) {
         FilesList fl = new FilesList(dateien);

         return fl.Serialize(dateiName);
      }
      #endregion

      #region Eigenschaften
      public int AnzahlProjekte {
         get {
            return projektDateien.Length;
         }
      }
      public string[] ProjektNamen {
         get {
            ArrayList namen = new ArrayList();
            foreach (VsProjektBasis vpb in projektDateien) {
               namen.Add(vpb.Name);
            }
            return (string[])namen.ToArray(typeof(string));
         }
      }

      /// <summary>
      /// Projects whose AssemblyInfoDatei is null are left out, so the array can be shorter than
      /// AnzahlProjekte.
      /// </summary>
      public string[] AssemblyInfoDateien {
         get {
            ArrayList infos = new ArrayList();
            foreach (VsProjektBasis vpb in projektDateien) {
               string fn = vpb.AssemblyInfoDatei;
               if (fn != null)
                  infos.Add(vpb.AssemblyInfoDatei);
            }
            return (string[])infos.ToArray(typeof(string));
         }
      }

      public string[] ErgebnisDateienDebug {
         get {
            ArrayList ergs = new ArrayList();
            foreach (VsProjektBasis vpb in projektDateien) {
               // Reads as "installer only with mitMsi": an installer is added when mitMsi is true,
               // and every other project is always added.
               if ((vpb is VsInstProjekt) && mitMsi || !(vpb is VsInstProjekt))
                  ergs.Add(vpb.ErgebnisDateiDebug);
            }
            return (string[])ergs.ToArray(typeof(string));
         }
      }
      public string[] ErgebnisDateienRelease {
         get {
            ArrayList ergs = new ArrayList();
            foreach (VsProjektBasis vpb in projektDateien) {
               if ((vpb is VsInstProjekt) && mitMsi || !(vpb is VsInstProjekt))
                  ergs.Add(vpb.ErgebnisDateiRelease);
            }
            return (string[])ergs.ToArray(typeof(string));
         }
      }
      
      /// <summary>
      /// Throws instead of returning null, so an installer that includes a GUID missing from the
      /// solution makes the Refs methods fail.
      /// </summary>
      private string ProjektNameZuGuid(Guid guid) {
         foreach (VsProjektBasis vpb in projektDateien) {
            if (vpb.Guid == guid)
               return vpb.Name;
         }
         throw new Exception("Syntaxfehler");
      }
      /// <summary>
      /// Example: if A references B and B references C, the call for "A" yields C, B, A. An unknown
      /// name, or a project that is neither VsProjektDatei nor VsInstProjekt, yields an empty
      /// array.
      /// </summary>
      public string[] ErgebnisDateienDebugRefs(string prjName) {
         ArrayList erg = new ArrayList();
         VsProjektBasis vpb = this[prjName];
         if (vpb != null) {
            if (vpb is VsProjektDatei) {
               string[] refNamen = ((VsProjektDatei)vpb).ReferenzNamen;
               if (refNamen.Length > 0) {
                  foreach (string refName in refNamen) {
                     // Each referenced name is resolved through the name indexer, so a reference
                     // that matches no loaded project adds nothing.
                     string[] ergs = ErgebnisDateienDebugRefs(refName);
                     foreach (string s in ergs)
                        if (!erg.Contains(s))
                           erg.Add(s);
                  }
               }
               // The project's own output goes last, after everything it depends on, and is added
               // without a duplicate check.
               erg.Add(((VsProjektDatei)vpb).ErgebnisDateiDebug);
            } else if (vpb is VsInstProjekt) {
               VsInstProjekt inst = vpb as VsInstProjekt;
               Guid[] projektGuids = inst.ProjektGuids;
               foreach (Guid guid in projektGuids) {
                  // Installer projects list included projects by GUID, so each GUID is turned into
                  // a name before recursing by name.
                  string refName = ProjektNameZuGuid(guid);
                  string[] ergs = ErgebnisDateienDebugRefs(refName);
                  foreach (string s in ergs)
                     if (!erg.Contains(s))
                        erg.Add(s);
               }
               // The installer's own output is added only when mitMsi is set, after the outputs of
               // all included projects.
               if (mitMsi) {
                  string msi = inst.ErgebnisDateiDebug;
                  if (!erg.Contains(msi))
                     erg.Add(msi);
               }
            }
         }
         return (string[])erg.ToArray(typeof(string));
      }
      public string[] ErgebnisDateienReleaseRefs(string prjName) {
         ArrayList erg = new ArrayList();
         VsProjektBasis vpb = this[prjName];
         if (vpb != null) {
            if (vpb is VsProjektDatei) {
               string[] refNamen = ((VsProjektDatei)vpb).ReferenzNamen;
               if (refNamen.Length > 0) {
                  foreach (string refName in refNamen) {
                     string[] ergs = ErgebnisDateienReleaseRefs(refName);
                     foreach (string s in ergs)
                        if (!erg.Contains(s))
                           erg.Add(s);
                  }
               }
               erg.Add(((VsProjektDatei)vpb).ErgebnisDateiRelease);
            } else if (vpb is VsInstProjekt) {
               VsInstProjekt inst = vpb as VsInstProjekt;
               Guid[] projektGuids = inst.ProjektGuids;
               foreach (Guid guid in projektGuids) {
                  string refName = ProjektNameZuGuid(guid);
                  string[] ergs = ErgebnisDateienReleaseRefs(refName);
                  foreach (string s in ergs)
                     if (!erg.Contains(s))
                        erg.Add(s);
               }
               if (mitMsi) {
                  string msi = inst.ErgebnisDateiRelease;
                  if (!erg.Contains(msi))
                     erg.Add(msi);
               }
            }
         }
         return (string[])erg.ToArray(typeof(string));
      }
      /// <summary>
      /// Works like ErgebnisDateienDebugRefs, but collects AssemblyInfoDatei values and adds
      /// nothing of the installer's own.
      /// </summary>
      public string[] AssemblyInfoDateienRefs(string prjName) {
         ArrayList erg = new ArrayList();
         VsProjektBasis vpb = this[prjName];
         if (vpb != null) {
            if (vpb is VsProjektDatei) {
               string[] refNamen = ((VsProjektDatei)vpb).ReferenzNamen;
               if (refNamen.Length > 0) {
                  foreach (string refName in refNamen) {
                     string[] ergs = AssemblyInfoDateienRefs(refName);
                     foreach (string s in ergs)
                        if (!erg.Contains(s))
                           erg.Add(s);
                  }
               }
               erg.Add(((VsProjektDatei)vpb).AssemblyInfoDatei);
            } else if (vpb is VsInstProjekt) {
               VsInstProjekt inst = vpb as VsInstProjekt;
               Guid[] projektGuids = inst.ProjektGuids;
               foreach (Guid guid in projektGuids) {
                  string refName = ProjektNameZuGuid(guid);
                  string[] ergs = AssemblyInfoDateienRefs(refName);
                  foreach (string s in ergs)
                     if (!erg.Contains(s))
                        erg.Add(s);
               }
            }
         }
         return (string[])erg.ToArray(typeof(string));
      }
      #endregion

      #region Indexer
      /// <summary>
      /// Compares names with string equality, which is case-sensitive, and returns null when no
      /// project has this name.
      /// </summary>
      public VsProjektBasis this[string prjName] {
         get {
            foreach (VsProjektBasis vpb in projektDateien) {
               if (vpb.Name == prjName)
                  return vpb;
            }
            return null;
         }
      }
      /// <summary>
      /// Returns null when the GUID is unknown, unlike ProjektNameZuGuid, which throws.
      /// </summary>
      public VsProjektBasis this[Guid guid] {
         get {
            foreach (VsProjektBasis vpb in projektDateien) {
               if (vpb.Guid == guid)
                  return vpb;
            }
            return null;
         }
      }
      #endregion
   }
}

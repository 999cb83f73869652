using System;
using System.Collections.Generic;
using System.Security;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DranoNor
{
   /// <summary>
   /// Serializable tag holding the registry values of one add-in key. A value name is kept unique
   /// across all four lists, so the install, uninstall and lookup code finds at most one entry per
   /// name.
   /// </summary>
   [Serializable]
   public class RegistryTag2 : NodeDataTag 
   {
      #region Members

      /// <summary>
      /// Value names removed from the key during install. Uninstall never puts them back.
      /// </summary>
      public List<string>          DelValue = new List<string>();
      public List<AddInRegString>  AddString = new List<AddInRegString>();
      public List<AddInRegBinary>  AddBinary = new List<AddInRegBinary>();
      public List<AddInRegDword>   AddDword = new List<AddInRegDword>();

      #endregion

      #region Constructors

      public RegistryTag2() : base()
      {             
         NType      = NodeTyp.TypMain;
         NodeName   = "";
         NodePath   = "";
         AddInPath = "";
      }
      
      public RegistryTag2(NodeTyp nTyp, string nodeName, string nodePath, string addInPath)
      {
         NType = nTyp;
         NodeName = nodeName;
         NodePath = nodePath;
         AddInPath = addInPath;
      }
      #endregion

      #region Methods

      /// <summary>
      /// Check if registry key already exists Before add
      /// </summary>
      /// <param name="name"></param>
      /// <param name="val"></param>
      /// <param name="uninst"></param>
      /// <returns> true = add registy key was successfull</returns>
      public bool AddAddRegStringValue(string name, string val, bool uninst)
      {
         bool ret = true;

         AddInRegString regStr = new AddInRegString();
         regStr.Name = name;
         regStr.Value = val;
         regStr.Uninstall = uninst;
         // The check covers all four lists, so a name that is already queued for deletion cannot
         // also be written, and the reverse.
         if (!RegistryKeyAlreadyExists(name))
         {
            AddString.Add(regStr);
            // The list is sorted again after every add. Indices from the GetIndexOf methods are
            // therefore only valid until the next add.
            AddString.Sort(new AddInRegStringComparer(
               AddInRegStringComparer.SortingDirection.Asending));
         }
         else
         {            
            // A duplicate is reported to the user and leaves every list unchanged. The caller
            // learns of it through the false result.
            Tools.ShowMessageBox("Registry key '" + name + "' allready exists",
               "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            ret = false;
         }
         return ret;
      }

      /// <summary>
      /// Check if registry key already exists Before add
      /// </summary>
      /// <param name="name"></param>
      /// <param name="val"></param>
      /// <param name="uninst"></param>
      /// <returns> true = add registy key was successfull</returns>
      public bool AddAddRegBinaryValue(string name, byte[] val, bool uninst)
      {
         bool ret = true;

         AddInRegBinary regBin = new AddInRegBinary();
         regBin.Name = name;
         regBin.Value = val;
         regBin.Uninstall = uninst;
         if (!RegistryKeyAlreadyExists(name))
         {
            AddBinary.Add(regBin);
            AddBinary.Sort(new AddInRegBinaryComparer(
                AddInRegBinaryComparer.SortingDirection.Asending));
         }
         else
         {
            Tools.ShowMessageBox("Registry key '" + name + "' allready exists",
               "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            ret = false;
         }
         return ret;
      }

      /// <summary>
      /// Check if registry key already exists Before add
      /// </summary>
      /// <param name="name"></param>
      /// <param name="val"></param>
      /// <param name="uninst"></param>
      /// <returns> true = add registy key was successfull</returns>
      public bool AddAddRegDwordValue(string name, int val, bool uninst)
      {
         bool ret = true;

         AddInRegDword regDword = new AddInRegDword();
         regDword.Name = name;
         regDword.Value = val;
         regDword.Uninstall = uninst;
         if (!RegistryKeyAlreadyExists(name))
         {
            AddDword.Add(regDword);
            AddDword.Sort(new AddInRegDwordComparer(
                AddInRegDwordComparer.SortingDirection.Asending));
         }
         else
         {
            Tools.ShowMessageBox("Registry key '" + name + "' allready exists",
               "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            ret = false;
         }
         return ret;
      }

      /// <summary>
      /// Check if registry key already exists Before add
      /// </summary>
      /// <param name="name"></param>
      /// <returns> true = add registy key was successfull</returns>
      public bool AddAddRegDelValue(string name)
      {
         bool ret = true;
         // Delete names share the same uniqueness rule as the add lists, so no name is both
         // written and deleted in one install.
         if (!RegistryKeyAlreadyExists(name))
         {
            DelValue.Add(name);
            DelValue.Sort(new StringComparer(
                StringComparer.SortingDirection.Asending));
         }
         else
         {
            Tools.ShowMessageBox("Registry key '" + name + "' allready exists",
               "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            ret = false;
         }
         return ret;
      }


      /// <summary>
      /// Get index of registry key with the name regKeyName inside the
      /// AddString list
      /// </summary>
      /// <param name="regKeyName">Registry key name</param>
      /// <returns>-1 = not exist returns index of registry key</returns>
      public int GetIndexOfRegistryAddStringValue(string regKeyName)
      {
         int ret = -1;
         if (AddString != null)
         {
            AddInRegString regStr = new AddInRegString();
            // Placeholder name that is used when an entry cannot be read, so the comparison below
            // still runs for every index.
            regStr.Name = ">Dummy<";
            for (int i=0; i < AddString.Count; i++)
            {
               try
               {
                  regStr = AddString[i];
               }
               catch
               {
                  regStr = new AddInRegString();
                  regStr.Name = ">Dummy<";
               }
               // The == comparison is ordinal and case-sensitive, so names that differ only in
               // case are treated as different entries here.
               if (regStr.Name == regKeyName)
               {
                  ret = i;
                  break;
               }
            }
         }
         return ret;
      }

      /// <summary>
      /// Get index of registry key with the name regKeyName inside the
      /// AddBinary list
      /// </summary>
      /// <param name="regKeyName">Registry key name</param>
      /// <returns>-1 = not exist returns index of registry key</returns>
      public int GetIndexOfRegistryAddBinaryValue(string regKeyName)
      {
         int ret = -1;
         if (AddBinary != null)
         {
            AddInRegBinary regBin = new AddInRegBinary();
            regBin.Name = ">Dummy<";
            for (int i=0; i < AddBinary.Count; i++)
            {
               try
               {
                  regBin = AddBinary[i];
               }
               catch
               {
                  regBin = new AddInRegBinary();
                  regBin.Name = ">Dummy<";
               }
               if (regBin.Name == regKeyName)
               {
                  ret = i;
                  break;
               }
            }
         }
         return ret;
      }

      /// <summary>
      /// Get index of registry key with the name regKeyName inside the
      /// AddDword list
      /// </summary>
      /// <param name="regKeyName">Registry key name</param>
      /// <returns>-1 = not exist returns index of registry key</returns>
      public int GetIndexOfRegistryAddDwordValue(string regKeyName)
      {
         int ret = -1;
         if (AddDword != null)
         {
            AddInRegDword regDword = new AddInRegDword();
            regDword.Name = ">Dummy<";
            for (int i=0; i < AddDword.Count; i++)
            {
               try
               {
                  regDword = AddDword[i];
               }
               catch
               {
                  regDword = new AddInRegDword();
                  regDword.Name = ">Dummy<";
               }
               if (regDword.Name == regKeyName)
               {
                  ret = i;
                  break;
               }
            }
         }
         return ret;
      }

      /// <summary>
      /// Get index of registry key with the name regKeyName inside the
      /// DelValue list
      /// </summary>
      /// <param name="regKeyName">Registry key name</param>
      /// <returns>-1 = not exist returns index of registry key</returns>
      public int GetIndexOfRegistryDelValue(string regKeyName)
      {
         int ret = -1;
         if (DelValue != null)
         {
            for (int i=0; i < DelValue.Count; i++)
            {
               // Same ordinal, case-sensitive match as the add lists. The first hit wins.
               if (DelValue[i].ToString() == regKeyName)
               {
                  ret = i;
                  break;
               }
            }
         }
         return ret;
      }

      /// <summary>
      /// Delete a value inside the add in structure using the key name
      /// </summary>
      /// <param name="regKeyName">name of registry key which should
      ///           be deleted</param>
      /// <returns>true = registry key exist and was deleted</returns>
      public bool DeleteRegistryEntryFromTag(string regKeyName)
      {
         int index;
         bool ret = false;
         // The lists are searched as string, dword, binary, then delete, and the search stops at
         // the first hit. Because of the uniqueness rule, at most one list can match.
         index = GetIndexOfRegistryAddStringValue(regKeyName);
         if (index != -1)
         {
            AddString.RemoveAt(index);
            ret = true;
         }
         if (!ret)
         {
            index = GetIndexOfRegistryAddDwordValue(regKeyName);
            if (index != -1)
            {
               AddDword.RemoveAt(index);
               ret = true;
            }
         }
         if (!ret)
         {
            index = GetIndexOfRegistryAddBinaryValue(regKeyName);
            if (index != -1)
            {
               AddBinary.RemoveAt(index);
               ret = true;
            }
         }
         if (!ret)
         {
            index = GetIndexOfRegistryDelValue(regKeyName);
            if (index != -1)
            {
               DelValue.RemoveAt(index);
               ret = true;
            }
         }
         return ret;
      }

      /// <summary>
      /// Check if reg key already exists
      /// </summary>
      /// <param name="keyName">registry key name</param>
      /// <returns>true = key already exists</returns>
      public bool RegistryKeyAlreadyExists(string keyName)
      {
         bool ret;
         // A name counts as existing if any of the four lists holds it, whatever its type.
         if ((GetIndexOfRegistryAddBinaryValue(keyName) == -1) &&
             (GetIndexOfRegistryAddDwordValue(keyName) == -1) &&
             (GetIndexOfRegistryAddStringValue(keyName) == -1) &&
             (GetIndexOfRegistryDelValue(keyName) == -1))
         {
             ret = false;
         }
         else
         {
            ret = true;
         }
         return ret;
      }

      /// <summary>
      /// Install Registry changes
      /// </summary>
      /// <returns>true = install successfull</returns>
      public bool InstallRegistryAddIn(StreamWriter protocolStream)
      {
         Exception ex;
         RegistryKey oKey = null;
         bool ret = true;
         // On install the path is opened with create set to true, so missing keys along AddInPath
         // are created before any value is written.
         oKey = GetRegistryKey(AddInPath, true, out ex);

         if (oKey == null) 
         {
            // A null key means the hive prefix was not recognised or opening failed. In the second
            // case, ex carries the reason.
            protocolStream.WriteLine("Unkown registry key '" + 
               AddInPath + "' (InstallRegistryAddIn)");
            if (ex != null)
            {
                protocolStream.WriteLine(ex.Message.ToString());
            }            
            ret = false;
         }
         else 
         {
            // Steps run as strings, dwords, binaries, then deletes, and a failing step skips all
            // later ones. Values already written by earlier steps stay in the registry.
            if (ret) 
            {
                ret = AddRegStringValue(oKey, protocolStream);            
            }
            if (ret) 
            {
                ret = AddRegDwordValue(oKey, protocolStream);
            }
            if (ret) 
            {
                ret = AddRegBinaryValue(oKey, protocolStream);
            }
            if (ret) 
            {
                ret = RegDelValue(oKey, protocolStream);
            }

            // The key is closed on every path that opened it, because each step catches its own
            // exceptions and returns false instead of throwing.
            oKey.Close();
         }
         return ret;
      }

      /// <summary>
      /// Write all AddString values into the registry key
      /// </summary>
      /// <param name="regKey">RegistryKey where the values are written</param>
      /// <param name="protocolStream">Protocol output</param>
      /// <returns>true = write successfull</returns>
      private bool AddRegStringValue(RegistryKey regKey, StreamWriter protocolStream)
      {
         bool ret = true;

         for (int i=0; i < AddString.Count; i++)
         {
            try
            {
               AddInRegString regStr = AddString[i];
               // String values are passed through Tools.GetSpecialFolder before they are written.
               // The protocol below logs the unconverted Value, so the log can differ from the
               // registry content.
               string regString = Tools.GetSpecialFolder(regStr.Value, false);
               // A string argument makes SetValue store a REG_SZ value.
               regKey.SetValue(regStr.Name, regString);

               protocolStream.WriteLine("Create registry key '" + 
                  regKey.Name + "\\" + regStr.Name + "'");
               protocolStream.WriteLine("Value '" + regStr.Value.ToString()
                  + "' (String)");
               protocolStream.WriteLine("");
            }
            catch (Exception ex)
            {
               protocolStream.WriteLine("Internal error(AddRegStringValue)");
               protocolStream.WriteLine(ex.Message.ToString());
               ret = false;
               // The first failing entry stops this list. Entries written before it are kept.
               break;
            }            
         }
         return ret;
      }

      /// <summary>
      /// Write all AddBinary values into the registry key
      /// </summary>
      /// <param name="regKey">RegistryKey where the values are written</param>
      /// <param name="protocolStream">Protocol output</param>
      /// <returns>true = write successfull</returns>
      private bool AddRegBinaryValue(RegistryKey regKey, StreamWriter protocolStream)
      {
         bool ret = true;
         
         for (int i=0; i < AddBinary.Count; i++)
         {
            try
            {
               AddInRegBinary regBin = AddBinary[i];
               // A byte[] argument makes SetValue store a REG_BINARY value.
               regKey.SetValue(regBin.Name, regBin.Value);

               protocolStream.WriteLine("Create registry key '" + 
                  regKey.Name + "\\" + regBin.Name + "'");
               protocolStream.WriteLine("Value '" + Tools.GetHexString(regBin.Value)
                  + "' (Binary)");
               protocolStream.WriteLine("");
            }
            catch (Exception ex)
            {
               protocolStream.WriteLine("Internal error(AddRegBinaryValue)");
               protocolStream.WriteLine(ex.Message.ToString());
               ret = false;
               break;
            }            
         }
         return ret; 
      }

      /// <summary>
      /// Write all AddDword values into the registry key
      /// </summary>
      /// <param name="regKey">RegistryKey where the values are written</param>
      /// <param name="protocolStream">Protocol output</param>
      /// <returns>true = write successfull</returns>
      private bool AddRegDwordValue(RegistryKey regKey, StreamWriter protocolStream)
      {
         bool ret = true;
         
         for (int i=0; i < AddDword.Count; i++)
         {
            try
            {
               AddInRegDword regDword = AddDword[i];
               // An int argument makes SetValue store a REG_DWORD value. Negative ints are stored
               // as their 32-bit pattern.
               regKey.SetValue(regDword.Name, regDword.Value);

               protocolStream.WriteLine("Create registry key '" + 
                  regKey.Name + "\\" + regDword.Name + "'");
               // Logged as hex and as decimal. For example, 255 gives "0x000000ff (255)" and -1
               // gives "0xffffffff (-1)".
               protocolStream.WriteLine("Value '0x" + 
                  regDword.Value.ToString("x8") + " (" + 
                  regDword.Value.ToString() + ")' (DWORD)");
               protocolStream.WriteLine("");
            }
            catch (Exception ex)
            {
               protocolStream.WriteLine("Internal error(AddRegDwordValue)");
               protocolStream.WriteLine(ex.Message.ToString());
               ret = false;
               break;
            }            
         }
         return ret;
      }

      /// <summary>
      /// Delete registry keys of DelValue
      /// </summary>
      /// <param name="regKey">RegistryKey where the values are deleted</param>
      /// <param name="protocolStream">Protocol output</param>
      /// <returns>true = delete successfull</returns>
      private bool RegDelValue(RegistryKey regKey, StreamWriter protocolStream)
      {
         bool ret = true;

         for (int i=0; i < DelValue.Count; i++)
         {
            try
            {
               // With false as the second argument, a name that is not present is not an error and
               // is still logged as deleted.
               regKey.DeleteValue(DelValue[i].ToString(), false);

               protocolStream.WriteLine("Delete registry key '" + 
                  regKey.Name + "\\" + DelValue[i].ToString() + "'");
               protocolStream.WriteLine("");
            }
            catch (Exception ex)
            {
               protocolStream.WriteLine("Internal error(RegDelValue)");
               protocolStream.WriteLine(ex.Message.ToString());
               ret = false;
               break;
            }            
         }
         return ret;
      }

      /// <summary>
      /// Set the uninstall mode of an registry entry determined by
      /// the registry key name "regKeyName"
      /// </summary>
      /// <param name="regKeyName">Registry key name which uninstall mode
      /// should be changed</param>
      /// <param name="uninstall">True= uninstall / false = don't uninstall</param>
      /// <returns> True= Uninstall mode changes done / False= Registry key not
      /// exist</returns>
      public bool SetRegistryUninstallMode(string regKeyName, bool uninstall)
      {
         // Only the three add lists are searched. Delete names carry no uninstall flag, so a name
         // that exists only in DelValue returns false.
         int index;
         bool ret = false;
         index = GetIndexOfRegistryAddStringValue(regKeyName);
         if (index != -1)
         {
            AddInRegString regStr;
            try
            {
               // The entry is a reference into the list, so setting Uninstall on it changes the
               // stored entry directly.
               regStr = AddString[index];
            }
            catch
            {
               regStr = null;
            }
            if (regStr != null)
            {
               regStr.Uninstall = uninstall;
               ret = true;
            }
         }
         if (!ret)
         {
            index = GetIndexOfRegistryAddDwordValue(regKeyName);
            if (index != -1)
            {
               AddInRegDword regDword;
               try
               {
                  regDword = AddDword[index];
               }
               catch
               {
                  regDword = null;
               }
               if (regDword != null)
               {
                  regDword.Uninstall = uninstall;
                  ret = true;
               }
            }
         }
         if (!ret)
         {
            index = GetIndexOfRegistryAddBinaryValue(regKeyName);
            if (index != -1)
            {
               AddInRegBinary regBin;
               try
               {
                  regBin = AddBinary[index];
               }
               catch
               {
                  regBin = null;
               }
               if (regBin != null)
               {
                  regBin.Uninstall = uninstall;
                  ret = true;
               }
            }
         }
         return ret;
      }

      /// <summary>
      /// Uninstall registry parameters
      /// </summary>
      /// <returns>true = uninstall successfull</returns>
      public bool UninstallRegistryAddIn(StreamWriter protocolStream)
      {
         RegistryKey oKey = null;
         Exception ex;
         bool ret = true;
         // On uninstall, create is false, so a missing path is never created just to be removed.
         oKey = GetRegistryKey(AddInPath, false, out ex);

         if (oKey == null) 
         {
            protocolStream.WriteLine("Unkown registry key '" + 
               AddInPath + "' (UninstallRegistryAddIn)");

            // If the key is missing without an exception, there is nothing to remove and uninstall
            // counts as successful. Only a failed open returns false.
            if (ex != null)
            {
               protocolStream.WriteLine(ex.Message.ToString());
               ret = false;
            }
            else
            {
               ret = true;
            }
         }
         else 
         {
            // Only entries whose Uninstall flag is set are removed. DelValue entries are not
            // restored.
            if (ret)
            {
               ret = UninstallRegStringValues(oKey, protocolStream);
            }
            if (ret)
            {
               ret = UninstallRegDwordValues(oKey, protocolStream);
            }
            if (ret)
            {
               ret = UninstallRegBinaryValues(oKey, protocolStream);
            }

            // The key must be closed before the empty-key cleanup below can delete it.
            oKey.Close();

            // Removes AddInPath and then each parent that is left with no values and no subkeys.
            // Its result does not change the return value.
            DeleteEmptyRegistryKey(AddInPath, true);
         }
         return ret;
      }

      /// <summary>
      /// Uninstall all registry key of AddString
      /// </summary>
      /// <param name="regKey">RegistryKey where from the values are deleted</param>
      /// <param name="protocolStream">Protocol output</param>
      /// <returns>true = delete successfull</returns>
      private bool UninstallRegStringValues(RegistryKey regKey, StreamWriter protocolStream)
      {
         bool ret = true;
         
         for (int i=0; i < AddString.Count; i++)
         {
            try
            {
               AddInRegString regString = AddString[i];
               if (regString.Uninstall)
               {
                  // A value that is already gone does not fail, because throwOnMissing is false.
                  regKey.DeleteValue(regString.Name, false);
                  protocolStream.WriteLine("Registry key '" + regKey.Name + 
                     "\\" + regString.Name + "' deleted");
                  protocolStream.WriteLine("");
               }
            }
            catch (Exception ex)
            {
               protocolStream.WriteLine("Internal error(UninstallRegStringValues)");
               protocolStream.WriteLine(ex.Message.ToString());
               // Unlike install, there is no break here, so the remaining entries are still tried.
               // Any single failure makes the whole list return false.
               ret = false;
            }            
         }
         return ret;
      }

      /// <summary>
      /// Uninstall all registry key of AddBinary
      /// </summary>
      /// <param name="regKey">RegistryKey where from the values are deleted</param>
      /// <param name="protocolStream">Protocol output</param>
      /// <returns>true = delete successfull</returns>
      private bool UninstallRegBinaryValues(RegistryKey regKey, StreamWriter protocolStream)
      {
         bool ret = true;
         
         for (int i=0; i < AddBinary.Count; i++)
         {
            try
            {
               AddInRegBinary regBinary = AddBinary[i];
               if (regBinary.Uninstall)
               {
                  regKey.DeleteValue(regBinary.Name, false);
                  protocolStream.WriteLine("Registry key '" + regKey.Name + 
                     "\\" + regBinary.Name + "'  deleted");
                  protocolStream.WriteLine("");
               }
            }
            catch (Exception ex)
            {
               protocolStream.WriteLine("Internal error(UninstallRegBinaryValues)");
               protocolStream.WriteLine(ex.Message.ToString());
               ret = false;
            }            
         }
         return ret;
      }

      /// <summary>
      /// Uninstall all registry key of AddDword
      /// </summary>
      /// <param name="regKey">RegistryKey where from the values are deleted</param>
      /// <param name="protocolStream">Protocol output</param>
      /// <returns>true = delete successfull</returns>
      private bool UninstallRegDwordValues(RegistryKey regKey, StreamWriter protocolStream)
      {
         bool ret = true;
         
         for (int i=0; i < AddDword.Count; i++)
         {
            try
            {
               AddInRegDword regDword = AddDword[i];
               if (regDword.Uninstall)
               {
                  regKey.DeleteValue(regDword.Name, false);
                  protocolStream.WriteLine("Registry key '" + regKey.Name 
                      + "\\" + regDword.Name + "' deleted");
                  protocolStream.WriteLine("");
               }
            }
            catch (Exception ex)
            {
               protocolStream.WriteLine("Internal error(UninstallRegDwordValues)");
               protocolStream.WriteLine(ex.Message.ToString());
               ret = false;
            }            
         }
         return ret;
      }

      /// <summary>
      /// Delete empty registry keys  
      /// </summary>
      /// <param name="regKey">full qualified registry key</param>
      /// <param name="rekursiv">true=everythings become delete until the keys are not empty</param>
      /// <returns>true = delet operation was successfull</returns>
      private bool DeleteEmptyRegistryKey(string regKey, bool rekursiv)
      {
         bool ret = true;
         Exception ex;

         RegistryKey toDel = GetRegistryKey(regKey, false, out ex);
         if (toDel != null)
         {
            bool isEmpty = IsRegistryKeyEmpty(toDel);
            toDel.Close();
            if (isEmpty)
            {
               // The registry path is split at the last backslash. For example,
               // "HKEY_CURRENT_USER\Software\A\B" gives the parent "HKEY_CURRENT_USER\Software\A"
               // and the child "B".
               int last = regKey.LastIndexOf('\\');
               string parentKey = regKey.Substring(0, Math.Max(last, 0));
               RegistryKey delParent = GetRegistryKey(parentKey,
                  false, out ex);
               try
               {
                  // DeleteSubKey throws if the key has subkeys. That ends in false and stops the
                  // climb.
                  delParent.DeleteSubKey(regKey.Substring(last + 1));
               }
               catch (Exception)
               {
                  ret = false;
               }
               if (delParent != null)
                  delParent.Close();
               if (ret)
               {
                  if (rekursiv)
                  {
                     // Recursion moves up one level per call and stops at the first key that still
                     // has content. It also stops when the parent path no longer maps to a hive
                     // and GetRegistryKey returns null.
                     ret = DeleteEmptyRegistryKey(parentKey, true);
                  }
               }
            }
         }
         return ret;
      }

      /// <summary>
      /// Checks if the registry key is empty (no values inside)
      /// </summary>
      /// <param name="regKey">registry key</param>
      /// <returns></returns>
      private bool IsRegistryKeyEmpty(RegistryKey regKey)
      {
         // A null key is reported as empty.
         if (regKey != null)
         {
            string[] subKeys = regKey.GetSubKeyNames();
            if (subKeys != null)
            {
               // Subkeys alone make a key non-empty, even when it has no values of its own.
               if (subKeys.Length > 0)
               {
                  return false;
               }
            }
            string[] values = regKey.GetValueNames();
            if (values != null)
            {
               if (values.Length > 0)
               {
                  return false;
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Get the RegistryKey objektinstant of a full qaulified registry path name
      /// </summary>
      /// <param name="keyString">Full path name of registry key</param>
      /// <param name="create">Create registery path (true=create missing)</param>
      /// <param name="ex">Exception object</param>
      /// <returns
      /// >Registry instant if path is valit otherwise null
      ///</returns>
      private RegistryKey GetRegistryKey(string keyString, bool create, out Exception ex)
      {
         RegistryKey retKey = null;
         RegistryKey tmpKey = null;
         string mainKey = "";
         string restKey = "";

         ex = null;
         try
         {
            int index;
            // The text up to the first backslash must be one of the four full hive names below.
            // Any other prefix yields null with ex left null.
            index = keyString.IndexOf("\\");
            if (index != -1)
            {
               mainKey = keyString.Substring(0, index);
               if (index < keyString.Length)
               {
                  restKey = keyString.Substring(index +1);
               }
            }
            else
            {
               mainKey = keyString;
               restKey = "";
            }
            switch (mainKey)
            {
               case Tools.RegistryClassesRoot:
                  retKey = Registry.ClassesRoot;
                  break;
               case Tools.RegistryCurrentUser:
                  retKey = Registry.CurrentUser;
                  break;
               case Tools.RegistryLocalMachine:
                  retKey = Registry.LocalMachine;
                  break;
               case Tools.RegistryUseres:
                  retKey = Registry.Users;
                  break;
               default:
                  retKey = null;
                  break;
            }
            if (retKey != null)
            {
               if (restKey == "")
               {                                
                  // With no subpath, the hive root itself is returned.
                  tmpKey = retKey;
               }
               else
               {
                  if (create)
                  {
                     // CreateSubKey creates every missing level of restKey and opens the result
                     // writable.
                     tmpKey = retKey.CreateSubKey(restKey);
                  }
                  else
                  {
                     // Opened writable because callers delete values and subkeys through this key.
                     // A path that does not exist returns null without an exception.
                     tmpKey = retKey.OpenSubKey(restKey, true);
                  }
               }
            }
         }
         catch (Exception e)
         {
            // The exception is handed back through ex instead of thrown, so callers can write it
            // to the protocol and carry on.
            ex = e;
            tmpKey = null;
         }
         return tmpKey;
      }
      #endregion

      /// <summary>
      /// Serializable entry for a DWORD value. Uninstall marks it for removal on uninstall.
      /// </summary>
      [Serializable]
      public class AddInRegDword
      {
         #region Members

         public string Name;
         public int Value;
         public bool Uninstall;

         #endregion

         #region Constructors

         /// <summary>
         /// The parameterless constructor is needed for XML serialization.
         /// </summary>
         public AddInRegDword()
         {
            Name = "";
            Value = 0;
            Uninstall = false;
         }

         #endregion
      }

      [Serializable]
      public class AddInRegBinary
      {
         #region Members

         public string Name;
         /// <summary>
         /// In XML, each byte is written as its own element named "b" inside the Value array.
         /// </summary>
         [XmlArray()]
         [XmlArrayItem(ElementName = "b")]
         public byte[] Value;
         public bool Uninstall;

         #endregion

         #region Constructors

         public AddInRegBinary()
         {
            Name = "";
            // The default is an empty array rather than null, so a new entry can be written and
            // hex-logged without a null value.
            Value = new byte[0];
            Uninstall = false;
         }

         #endregion
      }

      /// <summary>
      /// Serializable entry for a string value. Value may hold text that Tools.GetSpecialFolder
      /// converts before it is written.
      /// </summary>
      [Serializable]
      public class AddInRegString
      {
         #region Members

         public string Name;
         public string Value;
         public bool Uninstall;

         #endregion

         #region Constructors

         public AddInRegString()
         {
            Name = "";
            Value = "";
            Uninstall = false;
         }

         #endregion
      }
   }
}

/*
 * Discovers installed skins by scanning two package folders for subfolders that each hold exactly
 * one .uis file, and records them in the current user's registry. GetInstalledSkins scans the
 * Branding package's Skins subfolder first and then the Skins package location.
 * PopulateSkinListFromFolder fills a single dictionary keyed by skin name, so the first folder to
 * supply a name wins. PopulateSkinRegistry runs that scan only when its registry key is absent.
 */
namespace VELVIVEX.Skin
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using VELVIVEX.CLI.Foundation;
  using VELVIVEX.LOG.Foundation;
  using VELVIVEX.LOG.Foundation.Private;
  using Microsoft.Win32;

  public static class CCCSkins
  {
      private static readonly string SKINS_FOLDER = @"Skins\";
      private static readonly string BRANDING_PACKAGE = "Branding";
      private static readonly string SKINS_PACKAGE = "Skins";
      private static readonly string REG_VALUE_SKIN_ROOT = "SkinRoot";
      private static readonly string REG_VALUE_SKIN_NAME = "SkinName";
      private static readonly string REG_VALUE_SKIN_FILE = "SkinFile";
      private static readonly string REG_KEY_SKINS = @"Software\PRIRETIA\ACE\Skins";

      public static void PopulateSkinRegistry()
      {
        try
        {
          // Open the key (as read-only) to determine if it exists.
          RegistryKey openKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(REG_KEY_SKINS);
          // An existing key means the registry was already populated, so it is left untouched and
          // skins installed later are not added by this method.
          if (openKey != null)
          {
            openKey.Close();
            return;
          }

          Dictionary<string, Flesh> skinInfo = GetInstalledSkins();
          // With no skins found the key is not created, so a later call scans the folders again.
          if (skinInfo.Count > 0)
          {
            // Does not exist, open it with write permission to create it.
            using (RegistryKey writeableKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(REG_KEY_SKINS))
            {
              foreach (Flesh skin in skinInfo.Values)
              {
                // One subkey per skin, named by the skin name, holds the root folder, the name and
                // the relative .uis path.
                RegistryKey skinKey = writeableKey.CreateSubKey(skin.SkinName);

                try
                {
                  skinKey.SetValue(REG_VALUE_SKIN_ROOT, skin.RootName);
                  skinKey.SetValue(REG_VALUE_SKIN_NAME, skin.SkinName);
                  skinKey.SetValue(REG_VALUE_SKIN_FILE, skin.FileName);
                }
                finally
                {
                  if (skinKey != null)
                  {
                    skinKey.Dispose();
                  }
                }
              }
            }
          }
        }
        catch (Exception ex)
        {
          // Any registry or file-system failure is logged and swallowed; subkeys written before
          // the failure remain.
          LogMessages.Exception(ex);
        }
      }

    internal static Dictionary<string, Flesh> GetInstalledSkins()
    {
      Dictionary<string, Flesh> skinstInfo = new Dictionary<string, Flesh>();
      PackageInfo package = Settings.ReadPackage(BRANDING_PACKAGE);
      if ((package.Location != null) && (!package.Location.Equals(string.Empty)))
      {
        // Branding skins are scanned first, so they shadow a Skins-package skin with the same
        // name.
        string brandingLocation = Path.Combine(package.Location, SKINS_FOLDER);
        PopulateSkinListFromFolder(brandingLocation, ref skinstInfo);
      }

      package = Settings.ReadPackage(SKINS_PACKAGE);
      if ((package.Location != null) && (!package.Location.Equals(string.Empty)))
      {
        PopulateSkinListFromFolder(package.Location, ref skinstInfo);
      }

      return skinstInfo;
    }

    private static void PopulateSkinListFromFolder(string folder, ref Dictionary<string, Flesh> fleshList)
    {
      if (!Directory.Exists(folder))
      {
        LogMessages.LogError("Failed to add skins. Folder does not exists [" + folder + "]");
        return;
      }

      string[] folders = Directory.GetDirectories(folder);
      foreach (string fldr in folders)
      {
        // The extension check below is needed because on Windows a three-letter pattern like *.uis
        // also matches longer extensions such as .uisx.
        string[] uisFiles = Directory.GetFiles(fldr, "*.uis", SearchOption.TopDirectoryOnly);
        string uisFile = null;
        int uisCount = 0;
        foreach (string sfile in uisFiles)
        {
          if (Path.GetExtension(sfile).ToLower(CultureInfo.InvariantCulture).Equals(".uis"))
          {
            uisCount++;
            uisFile = sfile;
          }
        }

        // Zero or several .uis files make the folder ambiguous, so it is skipped rather than
        // guessed.
        if (uisCount != 1)
        {
          LogMessages.LogError("Skipping [" + fldr + "] when scanning for skins. There should be exactly one skin file.");
          continue;
        }

        // Complete flesh specifier is rootDir\skinDir\skinName.uis
        // Provides quick way to access most imporatant paths:
        // skin root dir, uis file path, skin name
        string skinName = Path.GetFileNameWithoutExtension(uisFile);
        if (fleshList.ContainsKey(skinName))
        {
          LogMessages.LogError("Skipping skin [" + skinName + "] when scanning for skins. Duplicate skin name.");
          continue;
        }

        // Stripping the scanned folder leaves a path relative to it: folder C:\Pkg\Skins\ and file
        // C:\Pkg\Skins\Blue\Blue.uis give skin name Blue and file path Blue\Blue.uis.
        string filePath = uisFile.Replace(folder, string.Empty);
        fleshList.Add(skinName, new Flesh(folder, skinName, filePath, false));
      }
    }
  }
}

/*
 * Removes a product's traces from the machine. It deletes the product's registry key trees under
 * the local machine, the current user and each hive loaded under HKEY_USERS. It then visits every
 * folder beside the current user's profile, deleting the product's roaming and local data folders
 * and any desktop shortcuts that point into it. Each deletion is tried on its own: a failure
 * prints the exception to the console and the run goes on.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Interop.NewIWshRuntimeLibrary;

class VelviVexRemover
{
    const string PRIRETIA_ACE_KEY_PATH = "Software\\PRIRETIA\\ACE";
    const string WOW6432NODE_PRIRETIA_ACE_KEY_PATH = "Software\\Wow6432Node\\PRIRETIA\\ACE";
    const string VELVIVEX_KEY_PATH = "Software\\PRIRETIA Technologies\\VELVIVEX";
    const string PRIRETIA_ACE_PATH = "PRIRETIA\\ACE";
    const string ACE_NAME="ACE";
    const string SHORTCUT_EXTENSION_NAME = ".lnk";
    /// <summary>
    /// The single-threaded apartment is for the COM shell object used further down to read shortcut
    /// files.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
         // OpenSubKey returns null for a missing key, and checking first avoids calling
         // DeleteSubKeyTree, which throws when the key is absent.
         if ( Microsoft.Win32.Registry.LocalMachine.OpenSubKey(VELVIVEX_KEY_PATH) != null ) 
         { 
           try {
              Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree( VELVIVEX_KEY_PATH );
           }
           catch (Exception r) {
              // Failures such as missing access rights are only printed, so later cleanup steps
              // still run.
              System.Console.Write( r.ToString() );
           }
         }

         if ( Microsoft.Win32.Registry.LocalMachine.OpenSubKey(PRIRETIA_ACE_KEY_PATH) != null ) 
         { 
           try {
              Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree( PRIRETIA_ACE_KEY_PATH );
           }
           catch (Exception r) {
              System.Console.Write( r.ToString() );
           }
         }

         // A 64-bit process finds the install's key under Wow6432Node, where the program's readers
         // look; and where the registry is Mono's, the current user's hive is not under HKEY_USERS.
         RegistryKey[] roots = { Microsoft.Win32.Registry.LocalMachine, Microsoft.Win32.Registry.CurrentUser };
         string[] paths = { IntPtr.Size == 8 ? WOW6432NODE_PRIRETIA_ACE_KEY_PATH : PRIRETIA_ACE_KEY_PATH, PRIRETIA_ACE_KEY_PATH };
         // Roots and paths are paired by index. On a 32-bit process the local-machine entry
         // repeats the key already deleted above, so its check normally finds nothing.
         for (int i = 0; i < roots.Length; i++)
         {
           if ( roots[i].OpenSubKey(paths[i]) != null )
           {
             try {
                roots[i].DeleteSubKeyTree( paths[i] );
             }
             catch (Exception r) {
                System.Console.Write( r.ToString() );
             }
           }
         }

		 // Each subkey of HKEY_USERS is a loaded user hive, and the product key is removed from
		 // every one that has it, reaching users besides the current one.
		 string[] s = Microsoft.Win32.Registry.Users.GetSubKeyNames();
		 foreach (string x in s )
		 {
		     string keyPath;
             keyPath = x + "\\Software\\PRIRETIA\\ACE";


             if (Microsoft.Win32.Registry.Users.OpenSubKey(keyPath) != null) 
             { 
               try {
                  Microsoft.Win32.Registry.Users.DeleteSubKeyTree( keyPath );
               }
               catch (Exception r) {
                  System.Console.Write( r.ToString() );
               }
             }
         }

         string userName = System.Environment.UserName;
         string allUserProfile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop ).ToString();
         string appdataPath =  System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData ).ToString() + @"\"+ PRIRETIA_ACE_PATH;
         string localDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData ).ToString() + @"\" + PRIRETIA_ACE_PATH;
         
         // For "C:\Users\bob\AppData\Roaming\PRIRETIA\ACE" with user "bob", this keeps
         // "\AppData\Roaming\PRIRETIA\ACE\", the path relative to a profile folder, so it can be
         // appended to every profile. If the user name is not in the path, the full path is left
         // as is.
         int index = appdataPath.IndexOf( userName + Path.DirectorySeparatorChar );
         if ( 0 <= index )
            appdataPath = appdataPath.Substring( index + userName.Length ) + "\\";

         index = localDataPath.IndexOf( userName + Path.DirectorySeparatorChar );
         if ( 0 <= index )
            localDataPath = localDataPath.Substring( index + userName.Length ) + "\\";

 

         // For desktop C:\Users\bob\Desktop and user bob, basepath becomes C:\Users\ and the
         // desktop path becomes \Desktop\. If the user name is not in the path, no profile folder
         // is touched at all.
         index = allUserProfile.IndexOf( userName + Path.DirectorySeparatorChar );
         if ( 0 <= index )
         {
             
              string basepath = allUserProfile.Substring(0,index);
              allUserProfile = allUserProfile.Substring( index + userName.Length ) + "\\";

             // Every subfolder of the profiles' parent is treated as a profile. For example,
             // C:\Users\alice joined with the relative parts gives
             // C:\Users\alice\AppData\Roaming\PRIRETIA\ACE\ and C:\Users\alice\Desktop\. The
             // Exists checks skip folders that lack them.
             s = Directory.GetDirectories(basepath);
		     foreach (string x in s )
		     {
                 string dir;
		         dir = x + appdataPath;
                 if ( Directory.Exists(dir) )
                 {
                      try
                      {
                          // The recursive flag removes the folder together with all its files and
                          // subfolders.
                          Directory.Delete( dir, true );
                      }
                      catch (Exception r) {
                          System.Console.Write( r.ToString() );
                      }
                 }
                  
		         dir = x + localDataPath;
                 if ( Directory.Exists(dir) )
                 {
                      try
                      {
                          Directory.Delete( dir, true );
                      }
                      catch (Exception r) {
                          System.Console.Write( r.ToString() );
                      }
                 }


		         dir = x + allUserProfile;


                 if ( Directory.Exists( dir ) )
                 {
                     string[] files = Directory.GetFiles(dir);

                     // One shell object serves every file in this profile's desktop folder.
                     WshShell shell = new WshShellClass();

                     foreach( string file in files )
	                 {
                         try
                         {
                            // The last four characters, lowercased, are compared with the
                            // extension, so a file ending in .LNK matches as well.
                            string ext= file.Substring( file.Length - 4 ).ToLower();

                            if ( SHORTCUT_EXTENSION_NAME == ext)
                            {
                                IWshShortcut shortcut;
                                // CreateShortcut on an existing .lnk path loads that shortcut so
                                // its target can be read. Nothing is written back, because Save is
                                // never called.
                                shortcut = ((IWshShell3) shell).CreateShortcut(file) as IWshShortcut;
    

                                // Only shortcuts whose target lies in a "PRIRETIA\ACE" folder are
                                // deleted, with either path separator; the match ignores case.
                                if ( null != shortcut && 0 <= shortcut.TargetPath.Replace('/', '\\').IndexOf("\\" + PRIRETIA_ACE_PATH + "\\", StringComparison.OrdinalIgnoreCase) )
                                {
                                        // Only the shortcut file is removed; its target is left
                                        // alone.
                                        File.Delete( file );
      
                                }   
                            }
                         }
                          catch (Exception r) 
                          {
                              System.Console.Write( r.ToString() );
                          }
                    }
                 }

            }
         }
    }
}

/*
 * Decides where the Windows model reads and writes its files. SetDirectories picks a user
 * preferences file: first the caller's request, then a path stored in the current user's registry,
 * then a default under Documents. It points the preferences serializer at that file. It then works
 * out the data, configuration, favourites and report folders, from stored preferences or from the
 * preferences file's folder, and gives each nested folder serializer one of them according to the
 * property it fills.
 */
using System;
using System.IO;
using Microsoft.Win32;
using FenteNor.Cafe;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;
using FenteNor.Latte.Model.Serialize;
using FenteNor.Latte.Windows;

namespace FenteNor.Latte.Model
{
	/// <summary>
	/// Windows specific latte model.
	/// </summary>
	public class LatteModelWin : LatteModel
	{
		#region constructor
		public LatteModelWin(IModelProperty parentProperty, IModelItemType itemType) : base(parentProperty, itemType)
		{
			PlatformProvider = new PlatformProvider(); // this is global for all operating systems.
		}
		#endregion

		/// <summary>
		/// Default folder for data and preferences: a "FenteNor" subfolder of the user's Personal
		/// (Documents) folder. It is used when no other location applies.
		/// </summary>
		protected string DefaultUserDataFolderFullName
		{
			get
			{
				string personalFolderFullName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
				return Path.Combine(personalFolderFullName, "FenteNor");
			}
		}

		/// <summary>
		/// Preferences path used when neither the caller nor the registry supplies one: the default
		/// data folder plus the well-known preferences file name.
		/// </summary>
		protected string DefaultUserPreferencesFileFullName
		{
			get
			{
				return Path.Combine(DefaultUserDataFolderFullName, WellKnownLatteXmlFileNames.UserPreferences);
			}
		}

		/// <summary>
		/// Reads the PreferencesFile value under HKEY_CURRENT_USER\SOFTWARE\FenteNor\TipDesk,
		/// opened read-only, and yields null when the key is missing or the value is absent, not a
		/// string, or empty.
		/// </summary>
		protected string RegistryUserPreferencesFileFullName
		{
			get
			{
				string result = null;

				RegistryKey currentUserKey = Registry.CurrentUser;
				RegistryKey tipDeskKey = currentUserKey.OpenSubKey(LatteRegistryConstants.KeyFullNameTipDesk, false);
				if (tipDeskKey != null)
				{
					string preferencesFile = tipDeskKey.GetValue(LatteRegistryConstants.ValueNamePreferencesFileName, null) as string;
					if (!string.IsNullOrEmpty(preferencesFile))
					{
						// A bare file name with no directory is resolved against the default data
						// folder, so "Prefs.xml" becomes Documents\FenteNor\Prefs.xml.
						if (string.IsNullOrEmpty(Path.GetDirectoryName(preferencesFile)))
						{
							result = Path.Combine(DefaultUserDataFolderFullName, preferencesFile);
						}
						else
						{
							result = preferencesFile;
						}
					}
					tipDeskKey.Close();
				}

				return result;
			}
		}

		/// <summary>
		/// Returns the chosen preferences path, which the creator uses as the model folder; the
		/// last fallback is the default path, so a path is always chosen.
		/// </summary>
		public string SetDirectories(FileInfo userPreferencesFileInfo, bool initialize, bool defaultToSameFolder)
		{
			string preferencesFileFullName = null;
			string requestedPreferencesFileFullName = null;
			

			if (userPreferencesFileInfo != null)
			{
				requestedPreferencesFileFullName = userPreferencesFileInfo.FullName;
			}

			// With no requested file, GetDirectoryName(null) gives null and Directory.Exists(null)
			// is false, so the registry is tried next. A requested C:\Data\prefs.xml is accepted
			// if C:\Data exists, even when the file does not, while the registry path must name an
			// existing file.
			if (Directory.Exists(Path.GetDirectoryName(requestedPreferencesFileFullName)))
			{
				preferencesFileFullName = requestedPreferencesFileFullName;
			}
			else if (File.Exists(RegistryUserPreferencesFileFullName))
			{
				preferencesFileFullName = RegistryUserPreferencesFileFullName;
			}
			else
			{
				preferencesFileFullName = DefaultUserPreferencesFileFullName;
			}

			IModelItemSerializer itemSerializer = ItemType.ItemSerializer;
			if (itemSerializer != null)
			{
				IModelPropertySerializer preferencesSerializer = itemSerializer.GetPropertySerializer(LatteModelConstants.IdUserPreferences);
				if (preferencesSerializer != null)
				{
					IFileModelItemSerializerInternal fileItemSerializer = preferencesSerializer.ItemSerializer as IFileModelItemSerializerInternal;
					fileItemSerializer.FileFullName = preferencesFileFullName;
				}
			}

			string dataFolderFullName = DefaultUserDataFolderFullName;
			// With defaultToSameFolder every folder starts as the preferences file's folder, for
			// example C:\Data for C:\Data\prefs.xml; otherwise it starts as the Documents default.
			if (defaultToSameFolder)
			{
				dataFolderFullName = Path.GetDirectoryName(preferencesFileFullName);
			}

			if (UserPreferences == null)
			{
				// there was no file.
				if (initialize)
				{
					// New preferences store the same folder in all five Paths entries, so the
					// reads below return it unchanged.
					UserPreferences = CreateUserPreferences(initialize);

					UserPreferences.SetStringValue("Paths", "DataDirPathName", dataFolderFullName);
					UserPreferences.SetStringValue("Paths", "ConfigDataDirPathName", dataFolderFullName);
					UserPreferences.SetStringValue("Paths", "FavDirPathName", dataFolderFullName);
					UserPreferences.SetStringValue("Paths", "RepDefDirPathName", dataFolderFullName);
					UserPreferences.SetStringValue("Paths", "PrefDirPathName", dataFolderFullName);
				}
			}

			String configFolderFullName = dataFolderFullName;
			String favFolderFullName = dataFolderFullName;
			String repDefFolderFullName = dataFolderFullName;
			String zipFolderFullName = dataFolderFullName;

			IUserPreferences prefs = this.UserPreferences;
			// Stored Paths entries override the computed folders, and a missing entry falls back
			// to the Documents default, not to the preferences file's folder. Without preferences
			// all folders stay equal to dataFolderFullName.
			if (prefs != null)
			{
				configFolderFullName = prefs.GetStringValue("Paths", "ConfigDataDirPathName", DefaultUserDataFolderFullName);
				dataFolderFullName = prefs.GetStringValue("Paths", "DataDirPathName", DefaultUserDataFolderFullName);
				favFolderFullName = prefs.GetStringValue("Paths", "FavDirPathName", DefaultUserDataFolderFullName);
				repDefFolderFullName = prefs.GetStringValue("Paths", "RepDefDirPathName", DefaultUserDataFolderFullName);
				zipFolderFullName = prefs.GetStringValue("Paths", "RepDefDirPathName", DefaultUserDataFolderFullName);
			}

			// Visits nested item serializers recursively, skipping property serializers, and picks
			// a folder by the id of the property each one fills; unlisted ids are left as they
			// are.
			EnumerateSerializersMode enumMode = 
				EnumerateSerializersMode.ExcludePropertySerializers |
				EnumerateSerializersMode.PerformRecursive ;
			foreach (IModelItemSerializerInternal serializer in itemSerializer.EnumerateSerializers(enumMode))
			{
				string propertyId = serializer.ParentPropertySerializer.PropertyType.Id;
				switch(propertyId)
				{
					case LatteModelConstants.IdCategoryDictionary:
					case LatteModelConstants.IdDraftItemRepository:
						(serializer as IFolderModelItemSerializerInternal).FolderFullName = configFolderFullName;
						break;
					case LatteModelConstants.IdUserCategoryDictionary:
						// The user dictionary gets its own folder only when the data and
						// configuration folders differ, and the model is then marked as having a
						// shared dictionary. When the folders are the same, its serializer is
						// disabled and the flag is left untouched.
						if (configFolderFullName != dataFolderFullName)
						{
							(serializer as IFolderModelItemSerializerInternal).FolderFullName = dataFolderFullName;
							IsSharedCategoryDictionary = true;
						}
						else
						{
							serializer.Enabled = false;
						}
						break;
					case LatteModelConstants.IdActivityDays:
						(serializer as IFolderModelItemSerializerInternal).FolderFullName = dataFolderFullName;
						break;
					case LatteModelConstants.IdCalendarDays:
						(serializer as IFolderModelItemSerializerInternal).FolderFullName = dataFolderFullName;
						break;
					case LatteModelConstants.IdDayViewSidePaneDescriptor:
						(serializer as IFolderModelItemSerializerInternal).FolderFullName = favFolderFullName;
						break;
					case LatteModelConstants.IdReportViewSidePaneDescriptor:
						(serializer as IFolderModelItemSerializerInternal).FolderFullName = repDefFolderFullName;
						break;
					case LatteModelConstants.IdReportConfiguration:
						(serializer as IFolderModelItemSerializerInternal).FolderFullName = zipFolderFullName;
						break;

					default:
						break;
				}
			}

			return preferencesFileFullName;
		}
	}
}

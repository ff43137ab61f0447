/*
 * Builds LatteModelWin instances through the base ModelCreator workflow. Each CreateLatteModel
 * overload stores its options in instance fields and then calls the base CreateModel, whose
 * overridden steps read those fields. CreateModelType turns a folder into a preferences file path.
 * CreateModel attaches localization, resolves directories and can initialize the model, and
 * LoadModel may take the language code from saved preferences. Since the options live in fields,
 * each call replaces the settings of the one before it.
 */
using System;
using System.IO;
using FenteNor.Cafe;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;
using FenteNor.Latte.Model.Serialize;

namespace FenteNor.Latte.Model
{
	public class LatteModelWinCreator : ModelCreator
    {
        #region constructor
        public LatteModelWinCreator() : base(LatteModelConstants.IdLatteModel, LatteModelConstants.NameLatteModel) { }
        #endregion
        #region methods
        /// <summary>
        /// The preferences file is placed inside folderFullName; a null or empty folder leaves the
        /// registry or default locations to be searched.
        /// </summary>
        public ILatteModel CreateLatteModel(string folderFullName, bool initialize, ILatteLocalizationProvider localizationProvider = null, bool autoAdjustLanguage = false)
		{
			this.folderFullName = folderFullName;
			this.userPreferencesFileInfo = null;
			this.initialize = initialize;
			this.localizationProvider = localizationProvider;
			this.autoAdjustLanguage = autoAdjustLanguage;
			this.defaultToSameFolder = true;
			this.isShared = true;

			return this.CreateModel() as ILatteModel;
		}

		/// <summary>
		/// Use default locations, initialize if not already used, don't get a new language code.
		/// </summary>
		/// <param name="localizationProvider"></param>
		/// <returns></returns>
		public ILatteModel CreateLatteModel(ILatteLocalizationProvider localizationProvider = null)
		{
			this.folderFullName = null;
			this.userPreferencesFileInfo = null;
			this.initialize = true;
			this.localizationProvider = localizationProvider;
			// With autoAdjustLanguage set, a language code in committed preferences replaces the
			// provider's language after loading.
			this.autoAdjustLanguage = true;
			this.defaultToSameFolder = true;
			this.isShared = true;

			return this.CreateModel() as ILatteModel;
		}

		/// <summary>
		/// A null userPreferencesFileInfo gives the same registry-then-default search as the other
		/// overloads.
		/// </summary>
		public ILatteModel CreateLatteModel(FileInfo userPreferencesFileInfo, bool initialize,
			ILatteLocalizationProvider localizationProvider = null, bool autoAdjustLanguage = false,
			bool defaultToSameFolder = true, bool isShared = true)
		{
			this.folderFullName = null;
			this.userPreferencesFileInfo = userPreferencesFileInfo; 
			this.initialize = initialize;
			this.localizationProvider = localizationProvider;
			this.autoAdjustLanguage = autoAdjustLanguage;
			this.defaultToSameFolder = defaultToSameFolder;
			this.isShared = isShared;

			return this.CreateModel() as ILatteModel;
		}

		#endregion

		string folderFullName = null;
		ILatteLocalizationProvider localizationProvider = null;
		FileInfo userPreferencesFileInfo = null;
		bool initialize = false;
		bool autoAdjustLanguage = false;
		bool defaultToSameFolder = true;
		bool isShared = true;

		protected bool IsShared
		{
			get { return this.isShared; }
		}

		protected override IModelItemTypeInternal CreateModelType(Type modelTypeNativeType)
		{
			if (this.userPreferencesFileInfo == null && !String.IsNullOrEmpty(this.folderFullName))
			{
				// only do this if the userPreffiles is not specified and the folderFullName was specified.
				string preferencesFileFullName = Path.Combine(this.folderFullName, WellKnownLatteXmlFileNames.UserPreferences);
				// For example, D:\Shared becomes D:\Shared joined with the well-known preferences
				// file name, which SetDirectories later accepts if D:\Shared exists.
				this.userPreferencesFileInfo = new FileInfo(preferencesFileFullName);
			}

			return base.CreateModelType(modelTypeNativeType);
		}

		// this method is used not to get the directory, but to get the round-trip name based on the file name. It still has to exist.
		protected override PersistenceObject CreatePersistanceObject(IModelItemPropertyInternal modelProperty)
		{
			PersistenceObject result = new PersistenceObject();
			result.OuterPersistenceObject = new CafeDirectoryInfo("notused"); // so that it doesn't break downstream code.
			return result;
		}

		protected override IModel CreateModel(IModelItemPropertyInternal modelProperty, PersistenceObject persistenceObject)
		{
			LatteModelWin model = base.CreateModel(modelProperty, persistenceObject) as LatteModelWin;
			if (this.localizationProvider != null)
			{
				// Localization is attached before SetDirectories and Initialize run; without a
				// caller's provider a default one is used.
				model.LocalizationProvider = this.localizationProvider;
			}
			else
			{
				model.LocalizationProvider = new DefaultLatteLocalizationProvider();
			}

			string preferencesFileFullName = model.SetDirectories(this.userPreferencesFileInfo, this.initialize, this.defaultToSameFolder);
			// The model folder is the directory of the resolved preferences file, for example
			// C:\Data for C:\Data\prefs.xml.
			model.FolderFullName = Path.GetDirectoryName(preferencesFileFullName);

			if (this.initialize)
			{
				model.Initialize();
			}

			return model;
		}

		protected override void LoadModel(IModelItemPropertyInternal modelProperty, IModel model)
		{
			base.LoadModel(modelProperty, model);

			LatteModelWin latteModel = model as LatteModelWin;

			// Runs after the base load, so preferences read from disk are in place; the language
			// changes only when the preferences were committed and hold a non-empty code, and
			// otherwise the provider keeps its language.
			if (this.autoAdjustLanguage)
			{
				UserPreferences userPreferences = latteModel.UserPreferences as UserPreferences;
				// it has to have been successfully initialized
				if (!userPreferences.NeverCommitted)
				{
					string newLanguageCode = userPreferences.LanguageCode;
					if (!String.IsNullOrEmpty(newLanguageCode))
					{
						latteModel.LocalizationProvider.LanguageCode = newLanguageCode;
					}
				}
			}
		}
	}
}

/*
 * Static factory overloads build an ILatteModel; the parameterless and folder overloads both
 * funnel into the FileInfo overload, which alone calls LatteModelWinXmlCreator.
 */
using System.IO;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Serialize;

namespace FenteNor.Latte.Model
{
    [System.Obsolete("Deprecated as of version 5.2. Use LatteModelWinXmlCreator instead.")]
    public class LatteModelWinXml : LatteModelWin
	{
        // Constructor.
        public LatteModelWinXml(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
        }

        public static ILatteModel Create(ILatteLocalizationProvider localizationProvider = null)
        {
            // The cast picks the FileInfo overload, since a bare null would be ambiguous with the
            // string overload; no preferences file is given, and language auto-adjustment is on.
            return LatteModelWinXml.Create((FileInfo)null, true, localizationProvider, true);
        }

        public static ILatteModel Create(System.String folderFullName, bool initialize, ILatteLocalizationProvider localizationProvider = null, bool autoAdjustLanguage = false)
		{
            // Path.Combine throws on a null folder, so callers without a folder must use the other
            // overloads.
            string preferencesFileFullName = Path.Combine(folderFullName, WellKnownLatteXmlFileNames.UserPreferences);
            FileInfo userPreferencesFileInfo = new FileInfo(preferencesFileFullName);
            return LatteModelWinXml.Create(userPreferencesFileInfo, initialize, localizationProvider, autoAdjustLanguage);
        }

        public static ILatteModel Create(FileInfo userPreferencesFileInfo, bool initialize, ILatteLocalizationProvider localizationProvider = null, bool autoAdjustLanguage = false, bool defaultToSameFolder = true, bool shared = true)
        {
            LatteModelWinXmlCreator modelCreator = new LatteModelWinXmlCreator();
            // A fresh creator is made per call, and every argument, including defaultToSameFolder
            // and shared (both true by default), is forwarded unchanged.
            return modelCreator.CreateLatteModel(userPreferencesFileInfo, initialize, localizationProvider, autoAdjustLanguage, defaultToSameFolder, shared);
        }
    }
}

/*
 * Maps the whole user preferences item to an XML file whose root element is Sections. The version
 * and product code are string attributes, and each section goes through
 * UserPreferencesSectionXmlSerializer. The file path comes from GetFileFullName, which prefers an
 * explicitly assigned FileFullName. Otherwise it combines the given directory with the well-known
 * user preferences file name.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class UserPreferencesXmlSerializer
			: XmlFileModelItemSerializer
	{
		/// <summary>
		/// Stays null until FileFullName is assigned. While it is null or empty, GetFileFullName
		/// builds the path from the directory.
		/// </summary>
		private string fileFullName;
		
		public UserPreferencesXmlSerializer(IModelItemType modelItemType)
				: base(modelItemType)
		{
			this.AddXmlModelPropertySerializer(
					UserPreferencesConstants.IdVersionNumber,
					"tipVersion",
					typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
			this.AddXmlModelPropertySerializer(
					UserPreferencesConstants.IdProductCodeNumber,
					"productCode",
					typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
			base.AddXmlModelItemListMapPropertySerializer(
					UserPreferencesConstants.IdSections, "Sections", "Section",
					typeof(IUserPreferencesSection), typeof(UserPreferencesSectionXmlSerializer), true, false);
		}

		#region IXmlFileModelItemSerializer implementation

		public override string FileFullName
		{
			get { return this.fileFullName; }
			set { this.fileFullName = value; }
		}
		
		/// <summary>
		/// Return the FullName of the file we will be serializing to.
		/// </summary>
		/// <param name="parentProperty">The IModelProperty that is set to the item being loaded.</param>
		/// <param name="directoryInfo">Directory.
		/// </param>
		public override string GetFileFullName(IModelProperty parentProperty, 
				ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			string ret = null;
			// An empty string counts as unset just like null. directoryInfo is only read on this
			// branch, so its FullName plus the well-known name becomes the path.
			if (string.IsNullOrEmpty(this.FileFullName))
			{
				ret = System.IO.Path.Combine(directoryInfo.FullName, WellKnownLatteXmlFileNames.UserPreferences);
			}
			else
			{
				ret = this.FileFullName;
			}

			return ret;
		}
		
		#endregion

		protected override string GetXmlRootNodeName()
		{
			return "Sections";
		}
	}
}

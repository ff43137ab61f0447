using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Platform;

using System.IO;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Maps a calendar year to a file "TipCal.xml" inside a folder named after the calendar's Id,
	/// with each day stored as a "Day" element under "Days".
	/// </summary>
	public class CalendarYearXmlSerializer : XmlFileModelItemSerializer
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CalendarYearXmlSerializer"/> class. This constructor is internal and not
		/// intended for application use. This method is invoked by TIP when a <see cref="CalendarYearXmlSerializer"/> item type
		/// needs to be instantiated.
		/// </summary>
		/// <param name="modelItemType">The model item type.</param>
		public CalendarYearXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			// m_DayDescriptors
			this.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "year", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			// Version and product markers are written as attributes on the root "Calendar"
			// element.
			this.AddXmlModelPropertySerializer(CalendarYearConstants.IdVersionNumber, "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer(CalendarYearConstants.IdProductCodeNumber, "productCode", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer(CalendarYearConstants.IdMinimumCompatibleVersionNumber, "tipMinCompatibleVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			// Days are a list map of ICalendarDay items, each written by CalendarDayXmlSerializer.
			this.AddXmlModelItemListMapPropertySerializer(CalendarYearConstants.IdCalendarYearDays, "Days", "Day", typeof(ICalendarDay), typeof(CalendarDayXmlSerializer), true, false);

		}

		/// <summary>
		/// Sets the year property from the parent property's Id before the file is read, so the
		/// item is identified before loading; if the item has no such property, nothing is set.
		/// </summary>
		public override void PreloadIdentifier(IModelItemInternal item, IModelPropertyInternal parentProperty, FenteNor.Cafe.Model.Serialize.PersistenceObject persistenceObject)
		{
			IModelPropertyInternal idProperty = item.GetProperty(CafeModelConstants.IdId) as IModelPropertyInternal;
			if (idProperty != null)
			{
				// The parent property must be an INamedModelObject, or this line throws a
				// NullReferenceException.
				idProperty.ValueInternal = (parentProperty as INamedModelObject).Id;
				idProperty.Loaded = true;
			}
		}

		/// <summary>
		/// After the base delete, removes the calendar's own folder, but only for single deletes
		/// and only when the model enables AutoDeleteEmptyParentFolders.
		/// </summary>
		public override void Delete(IModelItemInternal item, IModelPropertyInternal parentProperty)
		{
			base.Delete(item, parentProperty);

			// During a mass delete the folder is left in place.
			if (item.MarkedForMassDelete == false)
			{
				IModelPropertyTypeInternal propertyType = parentProperty.PropertyType as IModelPropertyTypeInternal;
				ILatteModel model = propertyType.Model as ILatteModel;
				if (model.AutoDeleteEmptyParentFolders)
				{
					ICafeDirectoryInfo directoryInfo = this.GetParentPersistenceObject(parentProperty) as ICafeDirectoryInfo;
					IModelInternal modelInternal = propertyType.Model as IModelInternal;
					IPlatformProvider provider = modelInternal.PlatformProvider;
					// With no platform provider, no folder is removed.
					if (provider == null)
					{
						return;
					}
					// This rebuilds the same folder path that GetFileFullName uses, so both must
					// keep the same naming.
					String CalendarDirectoryName = Path.Combine(directoryInfo.FullName, (parentProperty as INamedModelObject).Id);
					ICafeDirectoryInfo CalendarDirectory = provider.CreateDirectoryInfo(CalendarDirectoryName);
					// An empty check keeps any other files or subfolders the user placed there.
					if (CalendarDirectory.IsEmpty)
					{
						// we only remove the directory if it is empty, we do not recurse and delete all subdirectories and files
						CalendarDirectory.Delete(false);
					}
				}
			}
		}

		/// <summary>
		/// Builds "&lt;directory&gt;/&lt;Id&gt;/TipCal.xml", creating the folder when asked and a
		/// platform provider exists.
		/// </summary>
		public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			String CalendarDirectoryName = Path.Combine(directoryInfo.FullName, (parentProperty as INamedModelObject).Id);

			// create the directory name for calendar, we name the directory after the calendar's GUID
			if (createDirectory)
			{
				IModelPropertyTypeInternal propertyType = parentProperty.PropertyType as IModelPropertyTypeInternal;
				IModelInternal modelInternal = propertyType.Model as IModelInternal;
				IPlatformProvider provider = modelInternal.PlatformProvider;
				// With no platform provider, the path is still returned but no folder is created.
				if (provider != null)
				{
					ICafeDirectoryInfo CalendarDirectory = provider.CreateDirectoryInfo(CalendarDirectoryName);
					if (!CalendarDirectory.Exists)
					{
						CalendarDirectory.Create();
					}
				}
			}

			// create full file name
			return Path.Combine(CalendarDirectoryName, "TipCal.xml");
		}

		protected override String GetXmlRootNodeName()
		{
			return "Calendar";
		}
	}
}

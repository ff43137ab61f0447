using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Root serializer for the model; it only registers one child item serializer per section, with
    /// no properties of its own.
    /// </summary>
    public class LatteModelXmlSerializer : XmlModelItemSerializer
    {
        public LatteModelXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddModelItemPropertySerializer("1571F536-08ED-4536-9DD2-78097500C849", typeof(UserPreferencesXmlSerializer), false);
            // Every section is registered the same way, with a GUID, a serializer type and false.
            base.AddModelItemPropertySerializer("EB1F7C27-D3BE-4476-AB84-014AC87459B7", typeof(CategoryDictionaryXmlSerializer), false);
            base.AddModelItemPropertySerializer("87767E57-C5DD-4809-B86B-036488713195", typeof(ActivityDaysXmlSerializer), false);
            base.AddModelItemPropertySerializer("9010E4A5-0073-427E-B1F3-69D3CF8D4AC9", typeof(CalendarDaysXmlSerializer), false);
            base.AddModelItemPropertySerializer("68D7D7A9-E846-4BF0-81A8-37582CA9EEEB", typeof(DayViewSidePaneDescriptorXmlSerializer), false);
            // The report side pane and report configuration serializers write to files of their
            // own, either in the folder given by FolderFullName or in the directory passed in.
            base.AddModelItemPropertySerializer("CA9CFD98-E93C-4523-9E19-2CF370AA3FDB", typeof(ReportViewSidePaneDescriptorXmlSerializer), false);
            base.AddModelItemPropertySerializer("2CD4937B-5773-4A3E-AF14-A6D075BAD2C3", typeof(ReportConfigurationXmlSerializer), false);
            base.AddModelItemPropertySerializer("C8FF8C22-CBAC-4A1C-9A31-AF59A940E288", typeof(DraftItemRepositoryXmlSerializer), false);
            //EndOfPropertyDescription
        }
    }

}

/*
 * Holds one side pane tab as a model item whose title, file name, report descriptor list,
 * visibility, expansion and flag bits are stored through the base property store under ids
 * declared in ReportViewSidePaneTabDescriptorType. IconMode has no field of its own: the
 * derived-value overrides read it from the icon bits of Flags and write it back by replacing only
 * those bits. ReportViewSidePaneDescriptor creates these tabs and sets their Id, Title and Flags.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class ReportViewSidePaneTabDescriptor : ModelItem, IReportViewSidePaneTabDescriptor
    {
        public ReportViewSidePaneTabDescriptor(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
        }

        public string Title
        {
            get
            {
                return (string)GetPropertyValue(ReportViewSidePaneTabDescriptorConstants.IdTitle);
            }
            set
            {
                SetPropertyValue(ReportViewSidePaneTabDescriptorConstants.IdTitle, value, false);
            }
        }

        public IReportDescriptorList ReportDescriptorList
        {
            get
            {
                // An `as` cast, so a stored value of another type reads as null.
                return GetPropertyValue(ReportViewSidePaneTabDescriptorConstants.IdReportDescriptorList)
                        as IReportDescriptorList;
            }
            set
            {
                SetPropertyValue(ReportViewSidePaneTabDescriptorConstants.IdReportDescriptorList, value, false);
            }
        }

        /// <summary>
        /// Returns null rather than throwing if the created item is not an IReportDescriptorList.
        /// </summary>
        public IReportDescriptorList CreateReportDescriptorList()
        {
            return CreateItem(ReportViewSidePaneTabDescriptorConstants.IdReportDescriptorList)
                        as IReportDescriptorList;
        }

        public string FileName
        {
            get
            {
                return (string)GetPropertyValue(ReportViewSidePaneTabDescriptorConstants.IdFileName);
            }
            set
            {
                SetPropertyValue(ReportViewSidePaneTabDescriptorConstants.IdFileName, value, false);
            }
        }

        public bool IsVisible
        {
            get
            {
                // Uses a literal id instead of a constant; it must stay identical to the literal
                // in ReportViewSidePaneTabDescriptorType, which declares it with the default true.
                return (bool)GetPropertyValue("8A81256B-4CD9-47AF-AF81-AFE296F5AE20");
            }
            set
            {
                SetPropertyValue("8A81256B-4CD9-47AF-AF81-AFE296F5AE20", value, false);
            }
        }

        public bool IsExpanded
        {
            get
            {
                return (bool)GetPropertyValue(ReportViewSidePaneTabDescriptorConstants.IdIsExpanded);
            }
            set
            {
                SetPropertyValue(ReportViewSidePaneTabDescriptorConstants.IdIsExpanded, value, false);
            }
        }

        public int Flags
        {
            get
            {
                return (int)GetPropertyValue(ReportViewSidePaneTabDescriptorConstants.IdFlags);
            }
            set
            {
                SetPropertyValue(ReportViewSidePaneTabDescriptorConstants.IdFlags, value, false);
            }
        }

        public SidePaneTabDescriptorIconMode IconMode
        {
            get
            {
                // The object comes from GetDerivedPropertyValue below, which for IconMode always
                // holds an enum value, so this cast does not see null.
                return (SidePaneTabDescriptorIconMode)GetPropertyValue(ReportViewSidePaneTabDescriptorConstants.IdIconMode);
            }
            set
            {
                SetPropertyValue(ReportViewSidePaneTabDescriptorConstants.IdIconMode, value, false);
            }
        }

        /// <summary>
        /// The mask covers exactly the three icon bits 0x02, 0x04 and 0x08; bit 0x01 and bits above
        /// 0x08 lie outside it and are kept when IconMode changes.
        /// </summary>
        private const int FlagsMaskIconMode = 0x0e;
        public const int FlagsNoIcons = 0x02;
        public const int FlagsSmallIcons = 0x04;
        public const int FlagsLargeIcons = 0x08;

        public override object GetDerivedPropertyValue(IModelProperty property)
        {
            object result = null;

            switch (property.Id)
            {
                case ReportViewSidePaneTabDescriptorConstants.IdIconMode:
                    {
                        // The default stands whenever the masked bits are zero or more than one
                        // icon bit is set.
                        result = default(SidePaneTabDescriptorIconMode);

                        // Example: Flags 0x05 masks to 0x04 and reads SmallIcons; Flags 0x06 masks
                        // to 0x06, matches no case and keeps the default; the type's default Flags
                        // 4 reads SmallIcons.
                        switch (this.Flags & FlagsMaskIconMode)
                        {
                            case FlagsNoIcons:
                                {
                                    result = SidePaneTabDescriptorIconMode.NoIcons;
                                    break;
                                }

                            case FlagsSmallIcons:
                                {
                                    result = SidePaneTabDescriptorIconMode.SmallIcons;
                                    break;
                                }

                            case FlagsLargeIcons:
                                {
                                    result = SidePaneTabDescriptorIconMode.LargeIcons;
                                    break;
                                }
                        }
                        break;
                    }
            }

            return result;
        }

        public override void SetDerivedPropertyValue(IModelProperty property, object value)
        {
            switch (property.Id)
            {
                case ReportViewSidePaneTabDescriptorConstants.IdIconMode:
                    {
                        int modeFlags = 0;
                        // Unboxes to the enum, so a value of another type throws; an enum value
                        // not listed here leaves modeFlags 0 and so clears all icon bits.
                        switch ((SidePaneTabDescriptorIconMode)value)
                        {
                            case SidePaneTabDescriptorIconMode.NoIcons:
                                {
                                    modeFlags = FlagsNoIcons;
                                    break;
                                }

                            case SidePaneTabDescriptorIconMode.SmallIcons:
                                {
                                    modeFlags = FlagsSmallIcons;
                                    break;
                                }

                            case SidePaneTabDescriptorIconMode.LargeIcons:
                                {
                                    modeFlags = FlagsLargeIcons;
                                    break;
                                }
                        }
                        // Clears the mask bits and ORs in the new mode. Example: Flags 0x05 set to
                        // LargeIcons gives 0x05 & ~0x0e = 0x01, then 0x01 | 0x08 = 0x09.
                        this.Flags = (this.Flags & (~FlagsMaskIconMode)) | modeFlags;
                        break;
                    }
            }
        }
    }
}

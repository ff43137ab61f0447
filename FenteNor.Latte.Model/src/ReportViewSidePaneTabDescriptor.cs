using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// One tab in the side pane: title, file name, report list, visibility, expansion, and a Flags
    /// word whose bits 1 to 3 hold the icon mode.
    /// </summary>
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
                return (string)GetPropertyValue("1147E5C0-EC38-4FE3-BC57-E8DE6ED50ECB");
            }
            set
            {
                SetPropertyValue("1147E5C0-EC38-4FE3-BC57-E8DE6ED50ECB", value, false);
            }
        }

        public IReportDescriptorList ReportDescriptorList
        {
            get
            {
                return GetPropertyValue("2602A865-B61B-4C6B-A3DC-03E5FE250C53")
                        as IReportDescriptorList;
            }
            set
            {
                SetPropertyValue("2602A865-B61B-4C6B-A3DC-03E5FE250C53", value, false);
            }
        }

        public IReportDescriptorList CreateReportDescriptorList()
        {
            return CreateItem("2602A865-B61B-4C6B-A3DC-03E5FE250C53")
                        as IReportDescriptorList;
        }

        public string FileName
        {
            get
            {
                return (string)GetPropertyValue("CAC6B905-EC8C-4043-96D9-96F55D520A06");
            }
            set
            {
                SetPropertyValue("CAC6B905-EC8C-4043-96D9-96F55D520A06", value, false);
            }
        }

        public bool IsVisible
        {
            get
            {
                // Unboxing cast: throws if no boolean value is stored.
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
                return (bool)GetPropertyValue("DED91F16-7AD6-40C5-AE56-369E7AF4510F");
            }
            set
            {
                SetPropertyValue("DED91F16-7AD6-40C5-AE56-369E7AF4510F", value, false);
            }
        }

        /// <summary>
        /// Bit field; bits outside FlagsMaskIconMode belong to other settings and must be kept when
        /// the icon mode is changed.
        /// </summary>
        public int Flags
        {
            get
            {
                return (int)GetPropertyValue("3F0A9993-D5C1-4A0A-91D6-7F3757843353");
            }
            set
            {
                SetPropertyValue("3F0A9993-D5C1-4A0A-91D6-7F3757843353", value, false);
            }
        }

        public SidePaneTabDescriptorIconMode IconMode
        {
            get
            {
                return (SidePaneTabDescriptorIconMode)GetPropertyValue("2421A86D-0291-44A9-BC11-C0E6802A0D54");
            }
            set
            {
                SetPropertyValue("2421A86D-0291-44A9-BC11-C0E6802A0D54", value, false);
            }
        }

        /// <summary>
        /// 0x0e covers bits 1 to 3, exactly the three icon mode flags, so 0x02 | 0x04 | 0x08 ==
        /// 0x0e.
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
                case "2421A86D-0291-44A9-BC11-C0E6802A0D54":
                    {
                        // No bit, or more than one bit, in the masked field falls through and
                        // returns the enum default.
                        result = default(SidePaneTabDescriptorIconMode);

                        // Masking drops unrelated bits: for Flags 0x15, 0x15 & 0x0e is 0x04, which
                        // gives Small.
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
                case "2421A86D-0291-44A9-BC11-C0E6802A0D54":
                    {
                        int modeFlags = 0;
                        // A value outside the three named modes leaves modeFlags at 0, which
                        // clears all icon bits.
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
                        // Clears only the icon bits, then sets the new one: Flags 0x13 with Large
                        // gives (0x13 & ~0x0e) | 0x08 = 0x19.
                        this.Flags = (this.Flags & (~FlagsMaskIconMode)) | modeFlags;
                        break;
                    }
            }
        }
    }
}

/*
 * Models one recorded activity as a list item whose fields live in the base class's property store
 * and are addressed by string ids. Plain properties read and write that store through
 * GetPropertyValue and SetPropertyValue. Derived values (display texts, Duration, the referenced
 * work type, project and collaboration type, and the two flags) are computed in
 * GetDerivedPropertyValue and written back in SetDerivedPropertyValue as stored fields such as
 * WorkTypeId, bits of Flags or DurationSeconds. NotifyPropertyChanged keeps StartTime, EndTime and
 * DurationSeconds in step and raises change notices for the texts that depend on them.
 * PreprocessCommit stamps ModificationDateUtc before commit, and ClearPropertiesByEntryType drops
 * the fields that the current EntryType does not use.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Reflection;
using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// IActivity を参照してください。
    /// </summary>
    public class Activity :
        ListModelItem,
        IActivity
    {
        /// <summary>
        /// Holds the collection-changed handler once PersonIds has been read. It stays null until
        /// then, and being non-null is what stops the getter from subscribing again, so each
        /// instance attaches at most one handler.
        /// </summary>
        private NotifyCollectionChangedEventHandler personIdsChangedHandler = null;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="parentProperty">親プロパティ</param>
        /// <param name="itemType">モデル項目型</param>
        public Activity(
            IModelProperty parentProperty,
            IModelItemType itemType ) :
            base(
                parentProperty,
                itemType )
        {
        }

        #region 説明表示文字列

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string STARTTIMEDISPLAYTEXT_PROPERTY_ID = "EDD7F9AD-F886-4F3A-8002-2989A6899EAA";

        /// <summary>
        /// 開始時刻の表示文字列です。
        /// </summary>
        public string StartTimeDisplayText
        {
            get
            {
                // The text is computed in the STARTTIMEDISPLAYTEXT_PROPERTY_ID case of
                // GetDerivedPropertyValue from StartTime and the model's TimeFormat. The as-cast
                // yields null for a non-string value instead of throwing.
                return this.GetPropertyValue( STARTTIMEDISPLAYTEXT_PROPERTY_ID ) as string;
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string ENDTIMEDISPLAYTEXT_PROPERTY_ID = "B0050C2A-44F3-4526-BF3D-5AC4BD441E9B";

        /// <summary>
        /// 終了時刻の表示文字列です。
        /// </summary>
        public string EndTimeDisplayText
        {
            get
            {
                // Computed like the start text, but from EndTime, in the
                // ENDTIMEDISPLAYTEXT_PROPERTY_ID case of GetDerivedPropertyValue.
                return this.GetPropertyValue( ENDTIMEDISPLAYTEXT_PROPERTY_ID ) as string;
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string TIMEDISPLAYTEXT_PROPERTY_ID = "41EE4133-3DD2-43AF-827C-A4FCE7BE80F6";

        /// <summary>
        /// 開始時刻と終了時刻の表示文字列です。
        /// </summary>
        public string TimeDisplayText
        {
            get
            {
                // Joined in GetDerivedPropertyValue as start text, " - ", end text. A null side
                // contributes nothing to the concatenation, so only the other side and the
                // separator remain.
                return this.GetPropertyValue( TIMEDISPLAYTEXT_PROPERTY_ID ) as string;
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string DURATION_PROPERTY_ID = "A151706F-A47F-4E6F-B2CF-97B18C7D96C5";

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string DURATIONDISPLAYTEXT_PROPERTY_ID = "66F005A8-2C11-49A1-AC65-70F833D9AE9A";

        /// <summary>
        /// 作業時間の表示文字列です。
        /// </summary>
        public string DurationDisplayText
        {
            get
            {
                // Empty string, not null, when Duration has no value, as set in the
                // DURATIONDISPLAYTEXT_PROPERTY_ID case of GetDerivedPropertyValue.
                return (string) this.GetPropertyValue( DURATIONDISPLAYTEXT_PROPERTY_ID );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string WORKTYPEDISPLAYTEXT_PROPERTY_ID = "186BC501-71E1-4262-9C58-8E06516C1532";

        /// <summary>
        /// 作業区分の表示文字列です。
        /// </summary>
        public string WorkTypeDisplayText
        {
            get
            {
                // Shows the work type's Name. It falls back to the raw WorkTypeId when the
                // reference does not resolve, and is empty when no id is set.
                return (string) this.GetPropertyValue( WORKTYPEDISPLAYTEXT_PROPERTY_ID );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string PROJECTDISPLAYTEXT_PROPERTY_ID = "E2EA47C5-EB1D-49D4-B5B9-C3FA78408158";

        /// <summary>
        /// プロジェクトの表示文字列です。
        /// </summary>
        public string ProjectDisplayText
        {
            get
            {
                // Follows the same rule as the work type text: the project Name, else ProjectId,
                // else an empty string.
                return (string) this.GetPropertyValue( PROJECTDISPLAYTEXT_PROPERTY_ID );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string COLLABORATIONTYPEDISPLAYTEXT_PROPERTY_ID = "F051BCA3-4A9E-4CAA-A7A3-45896A1C96AF";

        /// <summary>
        /// 共同の形態の表示文字列です。
        /// </summary>
        public string CollaborationTypeDisplayText
        {
            get
            {
                // Follows the same rule: the collaboration type Name, else CollaborationTypeId,
                // else an empty string.
                return (string) this.GetPropertyValue( COLLABORATIONTYPEDISPLAYTEXT_PROPERTY_ID );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string PERSONSDISPLAYTEXT_PROPERTY_ID = "AF348313-9C87-42FC-8639-5876C7F2CE3B";

        /// <summary>
        /// 参加者の表示文字列です。
        /// </summary>
        public string PersonsDisplayText
        {
            get
            {
                // Built from PersonIds as "first last" per person and joined by "; ". Reading it
                // goes through the PersonIds getter, which also subscribes the change handler.
                return (string) this.GetPropertyValue( PERSONSDISPLAYTEXT_PROPERTY_ID );
            }
        }

        /// <summary>
        /// フラグ 1 のプロパティの id 値です。
        /// </summary>
        public const string FLAG1_PROPERTY_ID = "B051D801-7B9B-4736-A4F3-2C739CA17B3A";

        /// <summary>
        /// フラグ 2 のプロパティの id 値です。
        /// </summary>
        public const string FLAG2_PROPERTY_ID = "272EF16D-0705-4439-82EC-4505BB637B9B";

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string HASNEWDAY_PROPERTY_ID = "8F7E4D95-3E81-43D8-9918-EE48D61D947E";

        /// <summary>
        /// 開始時刻と終了時刻の日付が異なるかどうかです。
        /// </summary>
        public bool HasNewDay
        {
            get
            {
                // Decided by calendar date. It is true only when both times are set and their
                // year, month or day differ. An activity from 23:00 to 01:00 the next day reads
                // true, and one from 09:00 to 17:00 on a single day reads false.
                return (bool) this.GetPropertyValue( HASNEWDAY_PROPERTY_ID );
            }
        }

        #endregion // 説明表示文字列

        #region プロパティ

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string INDEX_PROPERTY_ID = "68928A8B-8158-493C-9D05-328C7DAFDC36";

        /// <summary>
        /// 並び順を示す値を標示します。
        /// </summary>
        public int Index
        {
            get
            {
                // Plain stored value, since no case in GetDerivedPropertyValue or
                // SetDerivedPropertyValue handles this id.
                return (int) this.GetPropertyValue( INDEX_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( INDEX_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string STARTTIME_PROPERTY_ID = "93CEC9C6-9572-44FB-95AA-10E6545AA07F";

        /// <summary>
        /// 開始時刻です。
        /// </summary>
        public DateTime? StartTime
        {
            get
            {
                return (DateTime?) this.GetPropertyValue( STARTTIME_PROPERTY_ID );
            }
            set
            {
                // When the change is notified, NotifyPropertyChanged raises StartTimeDisplayText,
                // Duration and DurationDisplayText. It does not touch EndTime or DurationSeconds.
                this.SetPropertyValue( STARTTIME_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string ENDTIME_PROPERTY_ID = "D4CFEF42-4F66-4EE1-AF7E-64E9CA9CB429";

        /// <summary>
        /// 終了時刻です。
        /// </summary>
        public DateTime? EndTime
        {
            get
            {
                return (DateTime?) this.GetPropertyValue( ENDTIME_PROPERTY_ID );
            }
            set
            {
                // When the change is notified, NotifyPropertyChanged recomputes DurationSeconds
                // from both times, but only if DurationSeconds already holds a value.
                this.SetPropertyValue( ENDTIME_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string DURATIONSECONDS_PROPERTY_ID =
            "1283EB16-F0FD-4461-B5DF-148F2EE39446";

        /// <summary>
        /// 作業時間です。
        /// </summary>
        public Nullable<int> DurationSeconds
        {
            get
            {
                return (Nullable<int>) this.GetPropertyValue(
                    DURATIONSECONDS_PROPERTY_ID );
            }
            set
            {
                // When StartTime is set and the new value is neither null nor -1,
                // NotifyPropertyChanged moves EndTime to StartTime plus these seconds.
                this.SetPropertyValue( DURATIONSECONDS_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// 作業時間です。
        /// </summary>
        public Nullable<TimeSpan> Duration
        {
            get
            {
                // Derived: measured from StartTime to EndTime, or to the current local time while
                // EndTime is empty. Without a start it comes from DurationSeconds, and it is null
                // when neither exists.
                return (Nullable<TimeSpan>) this.GetPropertyValue( DURATION_PROPERTY_ID );
            }
            set
            {
                // How the value is stored depends on EntryType. The DURATION_PROPERTY_ID case of
                // SetDerivedPropertyValue turns it into EndTime or DurationSeconds.
                this.SetPropertyValue( DURATION_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string PROJECTID_PROPERTY_ID =
            "99D4112A-AA0A-433C-B768-00FECA0DD6D0";

        /// <summary>
        /// プロジェクトの id 値です。
        /// </summary>
        public string ProjectId
        {
            get
            {
                return (string) this.GetPropertyValue( PROJECTID_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( PROJECTID_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string PROJECT_PROPERTY_ID =
            "CAFF46B2-0DEE-4750-85A0-856AC1490497";

        /// <summary>
        /// プロジェクトです。
        /// </summary>
        public IProject Project
        {
            get
            {
                // Derived from the item referenced by the ProjectId property, and null when
                // nothing is referenced.
                return this.GetPropertyValue( PROJECT_PROPERTY_ID ) as IProject;
            }
            set
            {
                // The PROJECT_PROPERTY_ID case of SetDerivedPropertyValue stores only the
                // project's Id in ProjectId, or null for a null project.
                this.SetPropertyValue( PROJECT_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string WORKTYPEID_PROPERTY_ID =
            "D70A5ACC-F9F1-4D0C-9A92-EC1B80913124";

        /// <summary>
        /// 作業区分の id 値です。
        /// </summary>
        public string WorkTypeId
        {
            get
            {
                return (string) this.GetPropertyValue( WORKTYPEID_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( WORKTYPEID_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string WORKTYPE_PROPERTY_ID =
            "AD416A54-7592-4A7E-A9B5-F0358B1429BE";

        /// <summary>
        /// 作業区分です。
        /// </summary>
        public IWorkType WorkType
        {
            get
            {
                // Derived from the item referenced by the WorkTypeId property.
                return this.GetPropertyValue( WORKTYPE_PROPERTY_ID ) as IWorkType;
            }
            set
            {
                // Only the work type's Id, or null, is kept, in WorkTypeId.
                this.SetPropertyValue( WORKTYPE_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string COLLABORATIONTYPEID_PROPERTY_ID =
            "E8A03086-04B5-40F1-A619-A9D937588637";

        /// <summary>
        /// 共同の形態の id 値です。
        /// </summary>
        public string CollaborationTypeId
        {
            get
            {
                return (string) this.GetPropertyValue( COLLABORATIONTYPEID_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( COLLABORATIONTYPEID_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string COLLABORATIONTYPE_PROPERTY_ID =
            "991EE354-B42D-4DC3-99BE-8C9139F85AE6";

        /// <summary>
        /// 共同の形態です。
        /// </summary>
        public ICollaborationType CollaborationType
        {
            get
            {
                // Derived from the item referenced by the CollaborationTypeId property.
                return this.GetPropertyValue( COLLABORATIONTYPE_PROPERTY_ID ) as ICollaborationType;
            }
            set
            {
                this.SetPropertyValue( COLLABORATIONTYPE_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string PERSONIDS_PROPERTY_ID = "22C3989B-5D68-441B-86D4-AC6B84F29785";

        /// <summary>
        /// 参加者のコレクションです。
        /// </summary>
        public IListMapModelItem<IPersonId> PersonIds
        {
            get
            {
                // The stored value is read as the person-id list. The handler is attached on the
                // first read only, so collection changes made before any read raise no
                // PersonsDisplayText notice.
                IListMapModelItem<IPersonId> mapModelItem =
                    this.GetPropertyValue( PERSONIDS_PROPERTY_ID ) as IListMapModelItem<IPersonId>;

                // すでにセットされているか調べる
                if ( personIdsChangedHandler == null )
                {
                    // 変更ハンドラを作る
                    personIdsChangedHandler =
                        new NotifyCollectionChangedEventHandler( PersonIds_CollectionChanged );

                    // 変更ハンドラを追加する
                    mapModelItem.CollectionChanged += personIdsChangedHandler;
                }

                return mapModelItem;
            }
        }

        /// <summary>
        /// ID から一人一人の ID 項目を作ります。
        /// </summary>
        /// <param name="id">id の値</param>
        /// <returns>一人一人の ID 項目</returns>
        public IPersonId CreatePersonId(
            string id )
        {
            // CreateItem builds an item for the PersonIds property. This method does not add it to
            // PersonIds, so the caller adds it before it can appear in PersonsDisplayText.
            IPersonId personId =
                this.CreateItem( PERSONIDS_PROPERTY_ID ) as IPersonId;

            personId.Id = id;

            return personId;
        }

        /// <summary>
        /// 値をフラグとみなすときのプロパティの id 値です。
        /// </summary>
        public const string FLAGS_PROPERTY_ID = "283DABAD-257B-4AE3-9104-D2E1B8ABC29D";

        /// <summary>
        /// 値をフラグとみなすときのプロパティの値です。
        /// </summary>
        public int Flags
        {
            get
            {
                // Bit 0 backs Flag1 and bit 1 backs Flag2, through GetFlag and SetFlag.
                return (int) this.GetPropertyValue( FLAGS_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( FLAGS_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// フラグの値を取得します。
        /// </summary>
        /// <param name="flagIndex">フラグの位置</param>
        /// <returns>振舞いの厳密さの値</returns>
        public LatteFlagState GetFlag(
            int flagIndex )
        {
            LatteFlagState flagState = LatteFlagState.Unspecified;

            // Only indexes 0 and 1 exist. Anything else throws a ModelException with
            // IndexOutOfRange and this method's name.
            if ( flagIndex < 0 || 2 <= flagIndex )
            {
                throw new ModelException(
                    CafeModelErrorCodes.IndexOutOfRange,
                    flagIndex,
                    MethodBase.GetCurrentMethod().Name );
            }

            int savedFlags = Flags;

            // Isolates the chosen bit and shifts it down to 0 or 1. For example, Flags = 2 and
            // flagIndex = 1 give temp = 2, masked = 2 & 2 = 2, then 2 >> 1 = 1.
            int temp = 1;
            temp <<= flagIndex;

            int masked = savedFlags & temp;
            masked >>= flagIndex;

            // Maps a clear bit to enum value 1 and a set bit to enum value 2, so the stored bit is
            // the enum value minus one. The Unspecified start value above is always overwritten
            // here.
            flagState = (LatteFlagState) ( masked + 1 );

            return flagState;
        }

        /// <summary>
        /// フラグの値を設定します。
        /// </summary>
        /// <param name="flagIndex">フラグの位置</param>
        /// <param name="flagState">振舞いの厳密さの値</param>
        public void SetFlag(
            int flagIndex,
            LatteFlagState flagState )
        {
            if ( flagIndex < 0 || 2 <= flagIndex )
            {
                throw new ModelException(
                    CafeModelErrorCodes.IndexOutOfRange,
                    flagIndex,
                    MethodBase.GetCurrentMethod().Name );
            }

            // Unspecified means leave the bit as it is, so Flags is not written at all.
            if ( flagState == LatteFlagState.Unspecified )
            {
                return;
            }

            int savedFlags = Flags;

            int temp = 1;
            temp <<= flagIndex;

            // Subtracting the masked bit clears only that bit. For Flags = 3 and flagIndex = 0,
            // masked = 1 and savedFlags becomes 2.
            int masked = savedFlags & temp;

            savedFlags -= masked;

            // Converts the enum back to a bit by subtracting one, the inverse of GetFlag.
            // Continuing the example, enum value 2 gives 1 << 0 = 1 and Flags ends as 3, while
            // enum value 1 gives 0 and Flags stays 2.
            temp = (int) flagState;
            temp -= 1;
            temp <<= flagIndex;

            savedFlags |= temp;

            // A single write back through the Flags property, so Flag1 and Flag2 share one stored
            // value.
            Flags = savedFlags;
        }

        /// <summary>
        /// フラグ 1 の値を取得または設定します。
        /// </summary>
        public LatteFlagState Flag1
        {
            get
            {
                // Derived from bit 0 of Flags via GetFlag(0). A write reaches SetFlag(0, value) in
                // the FLAG1_PROPERTY_ID case of SetDerivedPropertyValue, where Unspecified changes
                // nothing.
                return (LatteFlagState) this.GetPropertyValue( FLAG1_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( FLAG1_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// フラグ 2 の値を取得または設定します。
        /// </summary>
        public LatteFlagState Flag2
        {
            get
            {
                // Works the same way as Flag1, on bit 1 of Flags.
                return (LatteFlagState) this.GetPropertyValue( FLAG2_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( FLAG2_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string TITLE_PROPERTY_ID = "E5B37CAB-A4C3-4528-BD3E-24C11183D050";

        /// <summary>
        /// 行動の目的を簡単に表した文字列を取得または設定します。
        /// </summary>
        public string Title
        {
            get
            {
                return (string) this.GetPropertyValue( TITLE_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( TITLE_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string COMMENT_PROPERTY_ID = "5ABD35F2-B132-44E3-9D7B-8C1F093EEF0D";

        /// <summary>
        /// 行動内容を説明した文字列を取得または設定します。
        /// </summary>
        public string Comment
        {
            get
            {
                return (string) this.GetPropertyValue( COMMENT_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( COMMENT_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string FIXEDCOSTCENTS_PROPERTY_ID =
            "CAC63227-2E12-46B1-9C2A-435B638B4FAD";

        /// <summary>
        /// 定額費用を夫々通貨単位の 1/100 桁数値で取得または設定します。
        /// </summary>
        public Nullable<int> FixedCostCents
        {
            get
            {
                // Amount in hundredths of the currency unit, so 1250 stands for 12.50. It is null
                // when unset and is cleared by ClearPropertiesByEntryType for the StartTimeEndTime
                // and Duration entry types.
                return (Nullable<int>) this.GetPropertyValue( FIXEDCOSTCENTS_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( FIXEDCOSTCENTS_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string FIXEDCOSTCURRENCYSYMBOL_PROPERTY_ID =
            "8EEA360D-B11C-40CF-B697-B8567BDAB735";

        /// <summary>
        /// 定額費用の通貨単位を容量少なめ文字列で取得または設定します。
        /// 例えば、"円" "¥" "JPY" などが使えます。
        /// </summary>
        public string FixedCostCurrencySymbol
        {
            get
            {
                return (string) this.GetPropertyValue( FIXEDCOSTCURRENCYSYMBOL_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( FIXEDCOSTCURRENCYSYMBOL_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string FIXEDCOSTQUANTITYHUNDREDTHS_PROPERTY_ID =
            "3AC4C950-80FA-4A4F-AF75-42EB7376A28D";

        /// <summary>
        /// 定額費用の数量単位を数値の 1/100 で取得または設定します。
        /// </summary>
        public Nullable<int> FixedCostQuantityHundredths
        {
            get
            {
                // Quantity scaled by 100 the same way, so 150 stands for 1.5 units.
                return (Nullable<int>) this.GetPropertyValue( FIXEDCOSTQUANTITYHUNDREDTHS_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( FIXEDCOSTQUANTITYHUNDREDTHS_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string FIXEDCOSTQUANTITYCURRENCYSYMBOL_PROPERTY_ID =
            "7A93407B-DF89-4F13-A701-EE8C468E5DAC";

        /// <summary>
        /// 定額費用の数量単位を容量少なめ文字列で取得または設定します。
        /// 例えば、"kwh"""" などが使えます。
        /// </summary>
        public string FixedCostQuantityUnit
        {
            get
            {
                // Cleared together with the other fixed-cost fields for StartTimeEndTime and
                // Duration entries.
                return (string) this.GetPropertyValue( FIXEDCOSTQUANTITYCURRENCYSYMBOL_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( FIXEDCOSTQUANTITYCURRENCYSYMBOL_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string ENTRYTYPE_PROPERTY_ID =
            "83EED738-6160-4D92-A457-6CFEAC523EF9";

        /// <summary>
        /// 記録方式を取得または設定します。
        /// </summary>
        public ActivityEntryType EntryType
        {
            get
            {
                // EntryType selects which fields ClearPropertiesByEntryType keeps and how
                // SetDerivedPropertyValue stores a new Duration, so set it before calling either.
                return (ActivityEntryType) this.GetPropertyValue( ENTRYTYPE_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( ENTRYTYPE_PROPERTY_ID, value );
            }
        }

        /// <summary>
        /// 記録方式の値に合わせて、必要な欄だけを残して欄をクリアします。
        /// </summary>
        public void ClearPropertiesByEntryType()
        {
            // Only the three listed entry types clear anything; any other value leaves every field
            // as it is.
            switch ( this.EntryType )
            {
            case ActivityEntryType.StartTimeEndTime :

                // Start/end entries keep StartTime, EndTime and DurationSeconds and lose only the
                // fixed-cost fields.
                this.FixedCostCents = null;
                this.FixedCostCurrencySymbol = null;
                this.FixedCostQuantityHundredths = null;
                this.FixedCostQuantityUnit = null;
                break;

            case ActivityEntryType.Duration :

                // Duration entries drop their times and fixed-cost fields, so only the remaining
                // fields, such as DurationSeconds, survive.
                this.StartTime = null;
                // The ENDTIME case of NotifyPropertyChanged recomputes seconds only when both
                // times are set. With the times cleared here, DurationSeconds keeps its value.
                this.EndTime = null;
                this.FixedCostCents = null;
                this.FixedCostCurrencySymbol = null;
                this.FixedCostQuantityHundredths = null;
                this.FixedCostQuantityUnit = null;
                break;

            case ActivityEntryType.FixedCost :

                // Fixed-cost entries keep the fixed-cost fields and drop the time fields.
                // Duration is cleared through the fixed-cost branch of SetDerivedPropertyValue.
                this.StartTime = null;
                this.EndTime = null;
                this.Duration = null;
                break;

            default :
                break;
            }
        }

        /// <summary>
        /// プロパティの id 値です。
        /// </summary>
        public const string MODIFICATIONDATEUTC_PROPERTY_ID =
            "97DE9799-730A-4EB5-84F7-6DE8E5BE0DD2";

        /// <summary>
        /// 変更日に相当する UTC 日時を取得または設定します。
        /// </summary>
        public virtual DateTime ModificationDateUtc
        {
            get
            {
                return (DateTime) this.GetPropertyValue( MODIFICATIONDATEUTC_PROPERTY_ID );
            }
            set
            {
                this.SetPropertyValue( MODIFICATIONDATEUTC_PROPERTY_ID, value );
            }
        }

        #endregion // プロパティ

        #region モデルオブジェクトの研鑽に使うメソッド

        /// <summary>
        /// モデルオブジェクトの永続化に直接先立って一度だけ呼び出され、
        /// 要求があれば保存処理を割込して行えるようにします。
        /// </summary>
        public override void PreprocessCommit()
        {
            base.PreprocessCommit();

            // Only items already marked for commit get a new date. Passing true keeps a date that
            // was modified explicitly. Otherwise the current UTC time is written, cut to whole
            // milliseconds, or to whole seconds when the model's RoundModificationDatesToSeconds
            // is set, so 12:34:56.7891 becomes 12:34:56.789 or 12:34:56. The date property is then
            // marked for commit.
            if ( MarkedForCommit )
            {
                UpdateModificationDateUtc( true );
            }
        }

        /// <summary>
        /// プロパティに変更を通知します。
        ///
        /// このメソッドは、プロパティの具象クラスの AcceptPropertyChangedNotification メソッドのみに呼び出されます。
        /// </summary>
        /// <param name="property">プロパティ</param>
        public override void NotifyPropertyChanged(
            IModelPropertyInternal property )
        {
            // The base notification runs first. A null property or property type is still passed
            // to it but is skipped below.
            base.NotifyPropertyChanged( property );

            if ( property != null && property.PropertyType != null )
            {
                // Each case raises change notices for the derived values built from the changed
                // stored field. Ids without a case raise nothing extra.
                switch ( property.PropertyType.Id )
                {
                case STARTTIME_PROPERTY_ID :
                    {
                        this.FirePropertyChanged( "StartTimeDisplayText" );
                        // Duration and its text depend on StartTime because Duration is measured
                        // from the start.
                        this.FirePropertyChanged( "Duration" );
                        this.FirePropertyChanged( "DurationDisplayText" );
                        break;
                    }
                case ENDTIME_PROPERTY_ID :
                    {
                        Nullable<DateTime> startTime = this.StartTime;
                        // The new end is taken from the notified property itself, while the start
                        // is read from the item.
                        Nullable<DateTime> endTime = (Nullable<DateTime>) property.Value;

                        if ( endTime.HasValue && startTime.HasValue )
                        {
                            Nullable<int> durationSeconds = this.DurationSeconds;

                            // Only an existing seconds count is kept in step. When DurationSeconds
                            // is null it stays null, since the times alone already define
                            // Duration.
                            if ( durationSeconds.HasValue )
                            {
                                // Example: start 09:00 and end 10:30 give 5400 seconds.
                                // Convert.ToInt32 rounds fractional seconds to the nearest
                                // integer, with halves going to the even value.
                                TimeSpan timeSpan = endTime.Value - startTime.Value;
                                this.DurationSeconds = Convert.ToInt32( timeSpan.TotalSeconds );
                            }
                        }

                        this.FirePropertyChanged( "EndTimeDisplayText" );
                        this.FirePropertyChanged( "Duration" );
                        this.FirePropertyChanged( "DurationDisplayText" );
                        break;
                    }
                case DURATIONSECONDS_PROPERTY_ID :
                    {
                        bool updateDuration = false;
                        Nullable<DateTime> startTime = this.StartTime;
                        Nullable<int> durationSeconds = (Nullable<int>) property.Value;

                        if ( startTime.HasValue )
                        {
                            // -1 is treated like null here, so it never moves EndTime.
                            if ( durationSeconds.HasValue && durationSeconds.Value != -1 )
                            {
                                // Example: StartTime 09:00 and 3600 seconds give EndTime 10:00.
                                DateTime? endTime = startTime + new TimeSpan( 0, 0, durationSeconds.Value );
                                this.EndTime = endTime;
                                updateDuration = true;
                            }
                        }

                        // When EndTime was just set, the notices below are skipped. The ENDTIME
                        // case raises the same three names when that change is notified.
                        if ( updateDuration )
                        {
                            return;
                        }

                        // Reached when no EndTime was derived. The notices are still raised
                        // because Duration falls back to DurationSeconds when StartTime is empty.
                        this.FirePropertyChanged( "EndTimeDisplayText" );
                        this.FirePropertyChanged( "Duration" );
                        this.FirePropertyChanged( "DurationDisplayText" );
                        break;
                    }
                case WORKTYPEID_PROPERTY_ID :
                    {
                        // Only the display text is refreshed, since the WorkType reference is
                        // derived on each read.
                        this.FirePropertyChanged( "WorkTypeDisplayText" );
                        break;
                    }
                case PROJECTID_PROPERTY_ID :
                    {
                        this.FirePropertyChanged( "ProjectDisplayText" );
                        break;
                    }
                case COLLABORATIONTYPEID_PROPERTY_ID :
                    {
                        this.FirePropertyChanged( "CollaborationTypeDisplayText" );
                        break;
                    }
                default :
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// プロパティを引き出し、項目の状態によっては派生プロパティの値を返します。
        /// </summary>
        /// <param name="property">作る前の仮のプロパティ</param>
        /// <returns>プロパティの値</returns>
        public override object GetDerivedPropertyValue(
            IModelProperty property )
        {
            // Ids without a case return null.
            object value = null;

            switch ( property.Id )
            {
            case STARTTIMEDISPLAYTEXT_PROPERTY_ID :
                {
                    // UserPreferences comes from the owning model, reached through the item type.
                    // The item type is cast to IModelItemTypeInternal and its model to
                    // ILatteModel.
                    ILatteModel model =
                        ( this.ItemType as IModelItemTypeInternal ).Model as ILatteModel;

                    IUserPreferences userPreferences =
                        model.UserPreferences;

                    // TimeFormat.OptionStandard is used only when the model has no user preferences.
                    TimeFormat timeFormat =
                        TimeFormat.OptionStandard;

                    if ( userPreferences != null )
                    {
                        timeFormat =
                            userPreferences.TimeFormat;
                    }

                    // The nullable StartTime is handed over as is, so TimeUtil decides how an
                    // empty time is shown.
                    value = TimeUtil.ToDisplayText(
                        this.StartTime,
                        timeFormat );
                    break;
                }
            case ENDTIMEDISPLAYTEXT_PROPERTY_ID :
                {
                    ILatteModel model =
                        ( this.ItemType as IModelItemTypeInternal ).Model as ILatteModel;

                    IUserPreferences userPreferences =
                        model.UserPreferences;

                    // Same fallback as for the start time: the standard format applies only when
                    // the model has no preferences.
                    TimeFormat timeFormat =
                        TimeFormat.OptionStandard;

                    if ( userPreferences != null )
                    {
                        timeFormat =
                            userPreferences.TimeFormat;
                    }

                    value = TimeUtil.ToDisplayText(
                        this.EndTime,
                        timeFormat );
                    break;
                }
            case TIMEDISPLAYTEXT_PROPERTY_ID :
                {
                    // Reads both display-text properties, so each side is formatted by its own
                    // case above.
                    value =
                        this.StartTimeDisplayText +
                        " - " +
                        this.EndTimeDisplayText;
                    break;
                }
            case DURATION_PROPERTY_ID :
                {
                    Nullable<TimeSpan> duration = null;

                    Nullable<DateTime> startTime = this.StartTime;

                    // A start time takes precedence over DurationSeconds, even when both are set.
                    if ( startTime.HasValue )
                    {
                        Nullable<DateTime> endTime = this.EndTime;

                        if ( endTime.HasValue == false )
                        {
                            // An open activity is measured up to the current local time, so the
                            // result grows with each read. A 09:00 start read at 09:45 gives 45
                            // minutes.
                            endTime = DateTime.Now;
                        }

                        duration = endTime.Value - startTime.Value;
                    }
                    else
                    {
                        Nullable<int> durationSeconds = this.DurationSeconds;

                        if ( durationSeconds.HasValue )
                        {
                            // Used only without a start time; 5400 seconds give 1 hour 30 minutes.
                            duration = new TimeSpan( 0, 0, durationSeconds.Value );
                        }
                    }

                    value = duration;
                    break;
                }
            case DURATIONDISPLAYTEXT_PROPERTY_ID :
                {
                    // Reads the derived Duration, so the same start-time-first rule applies to the
                    // text.
                    Nullable<TimeSpan> duration = this.Duration;

                    if ( duration.HasValue )
                    {
                        TimeSpan durationValue = duration.Value;

                        ILatteModel model =
                            ( this.ItemType as IModelItemTypeInternal ).Model as ILatteModel;

                        IUserPreferences userPreferences =
                            model.UserPreferences;

                        // The localization provider supplies the unit text passed on for
                        // person-days.
                        ILatteLocalizationProvider localizationProvider =
                            model.LocalizationProvider;

                        // Defaults used when there are no preferences: the standard format and a
                        // person-day of 480 minutes, that is 8 hours.
                        DurationFormat durationFormat = DurationFormat.OptionStandard;
                        int personDayInMinutes = 480;

                        if ( userPreferences != null )
                        {
                            durationFormat = userPreferences.DurationFormat;
                            personDayInMinutes = userPreferences.PersonDayInMinutes;
                        }

                        // durationValue is a local copy passed by ref, so any change DurationUtil
                        // makes to it does not reach the item.
                        value = DurationUtil.ToDisplayText(
                            ref durationValue,
                            durationFormat,
                            personDayInMinutes,
                            localizationProvider.PersonDayUnitText );
                    }
                    else
                    {
                        // No duration yields an empty string rather than null.
                        value = "";
                    }
                    break;
                }
            case WORKTYPE_PROPERTY_ID :
                {
                    // The work type is looked up through the WorkTypeId property on every read, so
                    // WorkType always follows WorkTypeId.
                    ModelIdValueProperty modelIdValueProperty =
                        this.GetProperty( WORKTYPEID_PROPERTY_ID ) as ModelIdValueProperty;

                    value = modelIdValueProperty.ReferencedItem as IWorkType;
                    break;
                }
            case WORKTYPEDISPLAYTEXT_PROPERTY_ID :
                {
                    string workTypeId = this.WorkTypeId;
                    // An empty id gives empty text. A set id that does not resolve shows the id
                    // itself, so the stored value stays visible.
                    if ( String.IsNullOrEmpty( workTypeId ) == false )
                    {
                        IWorkType workType = this.WorkType;

                        value = workType != null ?
                            workType.Name :
                            workTypeId;
                    }
                    else
                    {
                        value = "";
                    }
                    break;
                }
            case PROJECT_PROPERTY_ID :
                {
                    ModelIdValueProperty modelIdValueProperty =
                        this.GetProperty( PROJECTID_PROPERTY_ID ) as ModelIdValueProperty;

                    // Resolved from ProjectId on every read, like WorkType.
                    value = modelIdValueProperty.ReferencedItem as IProject;
                    break;
                }
            case PROJECTDISPLAYTEXT_PROPERTY_ID :
                {
                    string projectId = this.ProjectId;
                    if ( String.IsNullOrEmpty( projectId ) == false )
                    {
                        IProject project = this.Project;

                        value = project != null ?
                            project.Name :
                            projectId;
                    }
                    else
                    {
                        value = "";
                    }
                    break;
                }
            case COLLABORATIONTYPE_PROPERTY_ID :
                {
                    ModelIdValueProperty modelIdValueProperty =
                        this.GetProperty( COLLABORATIONTYPEID_PROPERTY_ID ) as ModelIdValueProperty;

                    // Resolved from CollaborationTypeId on every read, like WorkType.
                    value = modelIdValueProperty.ReferencedItem as ICollaborationType;
                    break;
                }
            case COLLABORATIONTYPEDISPLAYTEXT_PROPERTY_ID :
                {
                    string projectCollaborationTypeId = this.CollaborationTypeId;
                    if ( String.IsNullOrEmpty( projectCollaborationTypeId ) == false )
                    {
                        ICollaborationType collaborationType = this.CollaborationType;

                        value = collaborationType != null ?
                            collaborationType.Name :
                            projectCollaborationTypeId;
                    }
                    else
                    {
                        value = "";
                    }
                    break;
                }
            case PERSONSDISPLAYTEXT_PROPERTY_ID :
                {
                    string text = "";

                    // Reading PersonIds here also attaches the collection-changed handler if it is
                    // not attached yet.
                    foreach ( IPersonId personIdItem in this.PersonIds )
                    {
                        IPerson person = personIdItem.Person;

                        // A separator goes before each entry once the text is non-empty. One
                        // resolved person and one unresolved id "P7" give "First Last; P7".
                        if ( text != "" )
                        {
                            text += "; ";
                        }

                        if ( person != null )
                        {
                            // Missing name parts become empty strings, so a person without a last
                            // name still contributes the first name with a trailing space.
                            text += (person.FirstName ?? "") + " " + (person.LastName ?? "");
                        }
                        else
                        {
                            // An unresolved person falls back to its raw Id.
                            text += personIdItem.Id;
                        }
                    }

                    value = text;
                    break;
                }
            case FLAG1_PROPERTY_ID :
                {
                    // Flag1 is bit 0 of Flags; Flag2 below is bit 1.
                    LatteFlagState state = this.GetFlag( 0 );

                    value = state;
                    break;
                }
            case FLAG2_PROPERTY_ID :
                {
                    LatteFlagState state = this.GetFlag( 1 );

                    value = state;
                    break;
                }
            case HASNEWDAY_PROPERTY_ID :
                {
                    Nullable<DateTime> valueStartTime = this.StartTime;
                    Nullable<DateTime> valueEndTime = this.EndTime;

                    if ( valueEndTime.HasValue && valueStartTime.HasValue )
                    {
                        // The stored date parts are compared as they are, with no conversion
                        // between time zones.
                        value =
                            (valueStartTime.Value.Year != valueEndTime.Value.Year ||
                             valueStartTime.Value.Month != valueEndTime.Value.Month ||
                             valueStartTime.Value.Day != valueEndTime.Value.Day);
                    }
                    else
                    {
                        value = false;
                    }
                    break;
                }
            default :
                {
                    break;
                }
            }

            return value;
        }

        /// <summary>
        /// プロパティに値をセットし、派生プロパティの場合は別の方法でワーク領域に値をセットします。
        /// </summary>
        /// <param name="property">作る前の仮のプロパティ</param>
        /// <param name="value">プロパティの値</param>
        public override void SetDerivedPropertyValue(
            IModelProperty property,
            object value )
        {
            // Each case converts the derived value into the stored fields it is built from; other
            // ids are ignored.
            switch ( property.Id )
            {
            case WORKTYPE_PROPERTY_ID :
                {
                    IWorkType workType =
                        value as IWorkType;

                    // Only the Id is kept, and the WorkType getter resolves it again later. A null
                    // value clears the reference.
                    this.WorkTypeId = (workType != null ? workType.Id : null);
                    break;
                }
            case PROJECT_PROPERTY_ID :
                {
                    IProject project =
                        value as IProject;

                    // Stores the project's Id, or null, in the same way.
                    this.ProjectId = (project != null ? project.Id : null);
                    break;
                }
            case COLLABORATIONTYPE_PROPERTY_ID :
                {
                    ICollaborationType collaborationType =
                        value as ICollaborationType;

                    // Stores the collaboration type's Id, or null, in the same way.
                    this.CollaborationTypeId = (collaborationType != null ? collaborationType.Id : null);
                    break;
                }
            case FLAG1_PROPERTY_ID :
                {
                    // The cast requires value to be a boxed LatteFlagState.
                    SetFlag(
                        0,
                        (LatteFlagState) value );
                    break;
                }
            case FLAG2_PROPERTY_ID :
                {
                    SetFlag(
                        1,
                        (LatteFlagState) value );
                    break;
                }
            case DURATION_PROPERTY_ID :
                {
                    // A value that is not a TimeSpan becomes null here and is handled as clearing
                    // the duration.
                    Nullable<TimeSpan> duration =
                        value as Nullable<TimeSpan>;
                    // EntryType and StartTime are read once before any field is written, so the
                    // branch taken and the start used do not change while fields are updated.
                    ActivityEntryType entryType = this.EntryType;
                    Nullable<DateTime> startTime = this.StartTime;

                    if ( ActivityEntryType.StartTimeEndTime == entryType )
                    {
                        if ( duration.HasValue )
                        {
                            if ( startTime.HasValue )
                            {
                                // Example: start 09:00 and a duration of 1:30 set EndTime to
                                // 10:30. Without a start time the value is not stored.
                                this.EndTime = startTime.Value + duration.Value;
                            }
                        }
                        else
                        {
                            // A null duration clears both times.
                            this.StartTime = null;
                            this.EndTime = null;
                        }

                        // Seconds are cleared for this entry type whatever the value, so Duration
                        // comes from the times alone.
                        this.DurationSeconds = null;
                    }
                    else if ( ActivityEntryType.Duration == entryType )
                    {
                        // For duration entries, the duration is held only as seconds, and the
                        // start and end times are always cleared afterwards.
                        if ( duration.HasValue )
                        {
                            // One hour 30 minutes stores 5400. Fractions of a second are rounded
                            // by Convert.ToInt32.
                            this.DurationSeconds = Convert.ToInt32( duration.Value.TotalSeconds );
                        }
                        else
                        {
                            this.DurationSeconds = null;
                        }

                        this.StartTime = null;
                        this.EndTime = null;
                    }
                    else if ( ActivityEntryType.FixedCost == entryType )
                    {
                        // For fixed-cost entries, the duration is held either as an end time
                        // relative to an existing start or as seconds. The two forms are never set
                        // together.
                        if ( duration.HasValue )
                        {
                            if ( startTime.HasValue )
                            {
                                // With a start time, the duration becomes an end time; 09:00 plus
                                // 2 hours gives 11:00.
                                this.EndTime = startTime.Value + duration.Value;
                                this.DurationSeconds = null;
                            }
                            else
                            {
                                // Without a start time, it is stored as seconds and any EndTime is
                                // dropped.
                                this.DurationSeconds = Convert.ToInt32( duration.Value.TotalSeconds );
                                this.EndTime = null;
                            }
                        }
                        else
                        {
                            // A null duration clears only the seconds; StartTime and EndTime are
                            // left as they are.
                            this.DurationSeconds = null;
                        }
                    }
                    break;
                }
            default :
                {
                    break;
                }
            }
        }

        #endregion // モデルオブジェクトの研鑽に使うメソッド

        #region 環境依存

        /// <summary>
        /// 必要に応じて変更日プロパティの値を更新します。
        /// </summary>
        /// <param name="onlyIfUnmodified">
        /// 更新されていない場合のみに処理を制限するかどうか
        /// </param>
        protected virtual void UpdateModificationDateUtc(
            bool onlyIfUnmodified )
        {
            // 変更日プロパティを調べる
            IModelPropertyInternal modificationDateUtcProperty = GetProperty( MODIFICATIONDATEUTC_PROPERTY_ID ) as IModelPropertyInternal;

            // 更新されていないかどうかを試験
            if ( onlyIfUnmodified == false ||
                 modificationDateUtcProperty.Modified == false )
            {
                // プロパティ型を調べる
                IModelPropertyTypeInternal modificationDateUtcPropertyType = modificationDateUtcProperty.PropertyType as IModelPropertyTypeInternal;

                // モデルオブジェクトを調べる
                IModel model = modificationDateUtcPropertyType.Model;

                // 更新時刻用。
                DateTime now = DateTime.UtcNow;

                // ミリ秒を切り捨てるかどうか
                if ( model.RoundModificationDatesToSeconds )
                {
                    // 値を更新し、変更日でマークする
                    ModificationDateUtc = new DateTime(
                        now.Year,
                        now.Month,
                        now.Day,
                        now.Hour,
                        now.Minute,
                        now.Second,
                        0,
                        DateTimeKind.Utc );
                }
                else
                {
                    // 値を更新し、変更日でマークする
                    ModificationDateUtc = new DateTime(
                        now.Year,
                        now.Month,
                        now.Day,
                        now.Hour,
                        now.Minute,
                        now.Second,
                        now.Millisecond,
                        DateTimeKind.Utc );
                }

                // コミット用マークをつける
                modificationDateUtcProperty.MarkedForCommit = true;
            } // isn't modified
        }

        #endregion // 環境依存

        /// <summary>
        /// Attached by the PersonIds getter on its first read.
        /// </summary>
        private void PersonIds_CollectionChanged(
            object sender,
            NotifyCollectionChangedEventArgs e )
        {
            // Raised for each collection change of PersonIds, because the joined names depend on
            // the whole collection.
            this.FirePropertyChanged( "PersonsDisplayText" );
        }
    }
}

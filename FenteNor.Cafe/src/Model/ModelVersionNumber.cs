/*
 * Holds a two-part major.minor version number, where -1 in both parts means no version is set. The
 * two setters raise Modified only when a value really changes, so Parse, UpdateFrom and Unload
 * mark the object modified exactly when they alter it. Parse and ToString mirror each other: "3.7"
 * parses to 3 and 7 and prints back as "3.7", while "" maps to -1/-1 and back to "". Of the
 * lifecycle flags, only Modified is supported; the others throw NotSupportedException.
 */
using System;

namespace FenteNor.Cafe.Model
{
	using Exceptions;

	public class ModelVersionNumber : IModelVersionNumber, IModelObjectInternal
	{
		private Boolean modified;
		/// <summary>
		/// -1 is the unset marker that Unload, Parse, ToString and the property type's
		/// IsInitialValue all test for.
		/// </summary>
		private Int32 minorVersion = -1;
		private Int32 majorVersion = -1;

        public ModelVersionNumber() { }
        /// <summary>
        /// Parse sets Modified through the setters, so the flag is cleared afterwards and a freshly
        /// parsed number starts unmodified.
        /// </summary>
        public ModelVersionNumber(String versionNumberAsString) { this.Parse(versionNumberAsString); this.Modified = false; }

        public Boolean ModifiedRecursive { get { return this.Modified; } }

        /// <summary>
        /// The fields are value types, so the memberwise copy is independent of this object,
        /// Modified flag included; copyMode is not consulted.
        /// </summary>
        public IModelObject CreateCopy(CopyMode copyMode) { return this.MemberwiseClone() as IModelObject; }
        /// <summary>
        /// Only the two parts are compared, not Modified, and any object that is not a
        /// ModelVersionNumber compares unequal.
        /// </summary>
        public Boolean CompareTo(IModelObject modelObject, CompareMode compareMode)
        {
            Boolean result = false;
            ModelVersionNumber versionNumber = modelObject as ModelVersionNumber;
            if (versionNumber != null)
            {
                result = this.MajorVersion == versionNumber.MajorVersion && this.MinorVersion == versionNumber.MinorVersion;
            }

            return result;
        }
        /// <summary>
        /// Objects of any other type are silently ignored, leaving this number unchanged.
        /// </summary>
        public void UpdateFrom(IModelObject modelObject, UpdateMode updateMode)
        {
            ModelVersionNumber versionNumber = modelObject as ModelVersionNumber;
            if (versionNumber != null)
            {
                this.MajorVersion = versionNumber.MajorVersion;
                this.MinorVersion = versionNumber.MinorVersion;
            }
        }
        /// <summary>
        /// Returns true only if at least one part was set, so unloading an already unset number
        /// reports false and leaves Modified alone.
        /// </summary>
        public Boolean Unload()
        {
            Boolean result = false;
            if (this.MinorVersion != -1 || this.MajorVersion != -1)
            {
                this.MajorVersion = -1;
                this.MinorVersion = -1;
                result = true;
            }

            return result;
        }

        public Boolean Loaded { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public Boolean Modified { get { return this.modified; } set { this.modified = value; } }
        public Boolean NeverCommitted { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public Boolean MarkedForCommit { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public Boolean MarkedForDelete { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public Boolean MarkedForMassDelete { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

        public Int32 MajorVersion
        {
            get { return this.majorVersion; }
            set { if (this.majorVersion != value) { this.majorVersion = value; this.Modified = true; } }
        }
        public Int32 MinorVersion
        {
            get { return this.minorVersion; }
            set { if (this.minorVersion != value) { this.minorVersion = value; this.Modified = true; } }
        }

        public void Parse(String versionNumberAsString)
        {
            if (versionNumberAsString == null)
            {
                throw new ModelException(CafeModelErrorCodes.IllegalPropertyValue, new Object[] { versionNumberAsString, System.Reflection.MethodBase.GetCurrentMethod().Name });
            }

            if (versionNumberAsString == "")
            {
                this.MajorVersion = -1;
                this.MinorVersion = -1;
                return;
            }

            // "1.2.3" gives major 1 and minor 2, with later parts ignored; "5" throws
            // ModelException; a non-numeric part such as "a.b" makes Convert.ToInt32 throw. Major
            // is assigned before minor is converted, so a bad minor part leaves the new major in
            // place.
            String[] versionNumberParts = versionNumberAsString.Split(new Char[] { '.' });

            if (versionNumberParts.Length >= 2)
            {
                this.MajorVersion = Convert.ToInt32(versionNumberParts[0]);
                this.MinorVersion = Convert.ToInt32(versionNumberParts[1]);
            }
            else
            {
                throw new ModelException(CafeModelErrorCodes.IllegalPropertyValue, new Object[] { versionNumberAsString, System.Reflection.MethodBase.GetCurrentMethod().Name });
            }
        }

        /// <summary>
        /// Both parts must be set; major 5 with minor -1 prints as "".
        /// </summary>
        public override String ToString()
        {
            String result = "";

            if (-1 != this.MajorVersion && -1 != this.MinorVersion)
            {
                result = this.MajorVersion + "." + this.MinorVersion;
            }

            return result;
        }
	}
}

/*
 * Stores one text in several languages as a map from language code to string. Its Modified flag is
 * raised by SetString and UpdateFrom only on a real change. Lookups fall back from the requested
 * code to the empty code, then "en", then "EN", then the first entry in the map's enumeration
 * order. GetEffectiveLanguageCode returns the key that GetString would read. Of the tracking flags
 * only Modified is supported; the other IModelObjectInternal flags throw NotSupportedException.
 */
namespace FenteNor.Cafe.Model {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ModelLocalizableString : IModelLocalizableString, IModelObjectInternal {
        #region Fields

        private bool modified = false;
        /// <summary>
        /// Null until a first string is set. A null map and an empty map both mean no text, and
        /// CompareTo and Count treat them alike.
        /// </summary>
        private IDictionary<string, string> dictionary = null;

        #endregion

        #region Initialization

        public ModelLocalizableString() {
            this.Modified = false;
        }

        #endregion

        #region IModelObject

        public bool ModifiedRecursive {
            get { return this.Modified; }
        }

        public IModelObject CreateCopy(CopyMode copyMode) {
            ModelLocalizableString copy = new ModelLocalizableString();

            if (this.dictionary != null) {
                // The copy gets its own map filled entry by entry, so later edits to either side
                // stay apart. The copy starts unmodified.
                copy.Dictionary = new Dictionary<string, string>();

                foreach (KeyValuePair<string, string> dictionaryItem in this.dictionary) {
                    copy.Dictionary[dictionaryItem.Key] = dictionaryItem.Value;
                }
            }

            return copy;
        }

        public bool CompareTo(IModelObject modelObject, CompareMode compareMode) {
            bool compareResult = false;

            ModelLocalizableString otherLocalizableString = modelObject as ModelLocalizableString;

            if (otherLocalizableString != null) {
                // A null map and an empty one count as equal, so an unset string equals a cleared
                // one.
                if ((this.Dictionary == null || this.Dictionary.Count == 0) && (otherLocalizableString.Dictionary == null || otherLocalizableString.Dictionary.Count == 0)) {
                    compareResult = true;
                }

                if (!compareResult && (this.Dictionary != null) && (otherLocalizableString.Dictionary != null)) {
                    // Otherwise the maps must have the same size and each key must map to the same
                    // string. For example, {en: Hi} and {en: Hi, de: Hallo} differ by count alone.
                    compareResult = (this.Dictionary.Count == otherLocalizableString.Dictionary.Count);

                    if (compareResult) {
                        foreach (KeyValuePair<string, string> item in this.Dictionary) {
                            string value;

                            if (!otherLocalizableString.Dictionary.TryGetValue(item.Key, out value) || item.Value != value) {
                                compareResult = false;
                                break;
                            }
                        }
                    }
                }
            }

            return compareResult;
        }

        public void UpdateFrom(IModelObject modelObject, UpdateMode updateMode) {
            ModelLocalizableString otherLocalizableString = modelObject as ModelLocalizableString;

            // Nothing happens when the two already compare equal, which keeps Modified unchanged.
            if (otherLocalizableString != null && !this.CompareTo(otherLocalizableString, CompareMode.Unspecified)) {
                if (otherLocalizableString.Dictionary != null && 0 < otherLocalizableString.Dictionary.Count) {
                    // The content is replaced, not merged, so keys missing from the other string
                    // are dropped.
                    if (this.Dictionary != null) {
                        this.Dictionary.Clear();
                    }
                    else {
                        this.Dictionary = new Dictionary<string, string>();
                    }

                    foreach(KeyValuePair<string, string> dictionaryItem in otherLocalizableString.Dictionary) {
                        this.Dictionary[dictionaryItem.Key] = dictionaryItem.Value;
                    }

                    this.Modified = true;
                }
                else if (this.Dictionary != null && 0 < this.Dictionary.Count) {
                    this.Dictionary.Clear();
                    this.Modified = true;
                }
            }
        }

        public bool Unload() {
            bool result = false;

            // The map is dropped entirely rather than cleared. The result is true only when there
            // was a map to drop.
            if (this.Dictionary != null) {
                this.Dictionary = null;
                this.Modified = false;

                result = true;
            }

            return result;
        }

        #endregion

        #region IModelObjectInternal

        /// <summary>
        /// Only Modified is supported among the tracking flags; reading or writing this flag or the
        /// ones below throws.
        /// </summary>
        public bool Loaded {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public bool Modified {
            get { return this.modified; }
            set { this.modified = value; }
        }

        public bool NeverCommitted {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public bool MarkedForCommit {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public bool MarkedForDelete {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public bool MarkedForMassDelete {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        #endregion

        #region IModelLocalizableString

        public string GetString(string languageCode, bool useDefaulting = true) {
            string localizedString = null;

            // Get the localized string, if there is one
            if ((this.dictionary != null) && (0 < this.dictionary.Count)) {
                if (useDefaulting) {
                    // Use defaulting
                    if (string.IsNullOrEmpty(languageCode)) {
                        // For example, with the map {de: Hallo, EN: Hello} and no code, the empty
                        // key and "en" are missing, so "EN" yields Hello.
                        if (!this.dictionary.TryGetValue("", out localizedString) && !this.dictionary.TryGetValue("en", out localizedString) && !this.dictionary.TryGetValue("EN", out localizedString)) {
                            KeyValuePair<string, string> firstItem = this.dictionary.First(keyValuePair => true);
                            localizedString = firstItem.Value;
                        }
                    }
                    else if (!this.dictionary.TryGetValue(languageCode, out localizedString) && !this.dictionary.TryGetValue("", out localizedString) && !this.dictionary.TryGetValue("en", out localizedString) && !this.dictionary.TryGetValue("EN", out localizedString)) {
                        // The same chain runs after the requested code. With {fr: Salut} and "de",
                        // nothing matches, so the first entry, Salut, is returned.
                        localizedString = this.dictionary.First(keyValuePair => true).Value;
                    }
                }
                else {
                    // Without defaulting only an exact match counts; otherwise the result stays
                    // null.
                    this.dictionary.TryGetValue(languageCode, out localizedString);
                }
            }

            return localizedString;
        }

        public void SetString(string languageCode, string localizedString) {
            // Null removes the language and raises Modified only if the language was present.
            if (localizedString == null) {
                if (this.dictionary != null && this.dictionary.ContainsKey(languageCode)) {
                    this.Modified = true;
                    this.dictionary.Remove(languageCode);
                }
            }
            else if (this.dictionary == null) {
                this.dictionary = new Dictionary<string, string>();
                this.Modified = true;
                this.dictionary[languageCode] = localizedString;
            }
            else {
                string oldLocalizedString = null;

                // Modified is raised only when the key is new or its text differs, so repeating
                // the same SetString leaves the flag unchanged.
                if (!this.dictionary.TryGetValue(languageCode, out oldLocalizedString) || oldLocalizedString != localizedString) {
                    this.Modified = true;
                    this.dictionary[languageCode] = localizedString;
                }
            }
        }

        /// <summary>
        /// Follows the same order as GetString with defaulting, so the returned code is the key of
        /// the string GetString returns; null when there is no text.
        /// </summary>
        public string GetEffectiveLanguageCode(string languageCode) {
            string effectiveLanguageCode = null;
            string key = null;

            // Find the language code
            if ((this.dictionary != null) && (0 < this.dictionary.Count)) {
                if (string.IsNullOrEmpty(languageCode)) {
                    // Each test assigns key before checking it, and || stops at the first hit, so
                    // key holds the matched code.
                    if (this.dictionary.ContainsKey(key = "") || this.dictionary.ContainsKey(key = "en") || this.dictionary.ContainsKey(key = "EN")) {
                        effectiveLanguageCode = key;
                    }
                    else {
                        KeyValuePair<string, string> firstItem = this.dictionary.First(keyValuePair => true);
                        effectiveLanguageCode = firstItem.Key;
                    }
                }
                else {
                    if (this.dictionary.ContainsKey(key = languageCode) || this.dictionary.ContainsKey(key = "") || this.dictionary.ContainsKey(key = "en") || this.dictionary.ContainsKey(key = "EN")) {
                        effectiveLanguageCode = key;
                    }
                    else {
                        effectiveLanguageCode = this.dictionary.First(keyValuePair => true).Key;
                    }
                }
            }

            return effectiveLanguageCode;
        }

        public int Count {
            get {
                int count = 0;

                if (this.dictionary != null) {
                    count = this.dictionary.Count;
                }

                return count;
            }
        }

        /// <summary>
        /// Replacing the map here does not touch Modified.
        /// </summary>
        public IDictionary<string, string> Dictionary {
            get { return this.dictionary; }
            set { this.dictionary = value; }
        }

        #endregion
    }
}

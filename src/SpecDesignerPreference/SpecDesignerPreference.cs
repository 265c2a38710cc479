/*
 * Holds editor preferences stored in a .NET configuration file and raises PropertyChanged when
 * they are set, so bound views can update. PreferenceConfigSection wraps one
 * PreferenceConfigElement under the "Setting" key. CommonUsedSection wraps a
 * PreferenceConfigCollection of CommonUsedElement items keyed by Name. The collection mirrors its
 * items into two observable lists split by each item's Enable flag, and its own Add, Remove,
 * RemoveAt and Clear keep them in step. In the element, the getters of the comma-joined keyword
 * and recent-file strings parse them once into private list caches; the Add/Remove methods edit a
 * cache and write the joined string back.
 */
using System;
using System.Linq;
using System.Configuration;
using System.ComponentModel;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Collections.Generic;


namespace SpecDesignerPreference
{
    /// <summary>
    /// Configuration section exposing one settings element; replacing that element notifies
    /// listeners under the name settingElement.
    /// </summary>
    public class PreferenceConfigSection : ConfigurationSection,INotifyPropertyChanged
    {
        public PreferenceConfigSection()
        {
            // Gives every new section a fresh element; no handler can be attached yet, so the
            // change event raised by the setter reaches no one.
            settingElement = new PreferenceConfigElement();
            
        }

        [ConfigurationProperty("Setting")]
        public PreferenceConfigElement settingElement
        {
            get { return (PreferenceConfigElement)base["Setting"]; }
            set 
            {
                base["Setting"] = value;
                OnPropertyChanged("settingElement");
            }
        }




        #region HANDLE PROPERTY CHANGE

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion
    }



    /// <summary>
    /// Section holding the commonUsed collection, whose entries in the file are managed with add,
    /// clear and remove items.
    /// </summary>
    public class CommonUsedSection : ConfigurationSection
    {
        [ConfigurationProperty("commonUsed", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(CommonUsedSection), AddItemName = "add", ClearItemsName = "clear", RemoveItemName = "remove")]
        public PreferenceConfigCollection CommonUsed
        {
            get
            {
                return (PreferenceConfigCollection)this["commonUsed"];
            }
        }

        public object Clone()
        {
            // Shallow copy: fields are copied by reference, so the clone refers to the same stored
            // collection as this section.
            return this.MemberwiseClone();
        }
    }



    public class PreferenceConfigCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Items added through Add whose Enable is exactly "Y"; the comparison is case-sensitive,
        /// so "y" goes to DisableList.
        /// </summary>
        private ObservableCollection<CommonUsedElement> _EnableList = new ObservableCollection<CommonUsedElement>();
        public ObservableCollection<CommonUsedElement> EnableList
        {
            get { return _EnableList; }
            set { _EnableList = value; }
        }

        /// <summary>
        /// Every other item added through Add, including those whose Enable is null or empty.
        /// </summary>
        private ObservableCollection<CommonUsedElement> _DisableList = new ObservableCollection<CommonUsedElement>();
        public ObservableCollection<CommonUsedElement> DisableList
        {
            get { return _DisableList; }
            set { _DisableList = value; }
        }

        public PreferenceConfigCollection()
        {
            
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            // AddRemoveClearMap lets the config file use add, remove and clear entries for this
            // collection.
            get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new CommonUsedElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Name is the key, so two elements with the same Name count as the same entry for
            // lookup, removal and replacement.
            return ((CommonUsedElement)element).Name;
        }


        public CommonUsedElement this[int index]
        {
            get { return (CommonUsedElement)base.BaseGet(index); }
            // Replaces the element at index: the old one is removed first, then value is inserted
            // at the same position. EnableList and DisableList are not touched here.
            set
            {
                if (base.BaseGet(index) != null)
                {
                    base.BaseRemoveAt(index);
                }
                this.BaseAdd(index, value);
            }
        }

        /// <summary>
        /// Looks up by Name; new hides the base string indexer.
        /// </summary>
        new public CommonUsedElement this[string Name]
        {
            get { return (CommonUsedElement)base.BaseGet(Name); }
        }

        public int IndexOf(CommonUsedElement element)
        {
            return base.BaseIndexOf(element);
        }

        /// <summary>
        /// Adds to the keyed store, then to exactly one of the two lists, chosen by the value of
        /// Enable at the moment of adding.
        /// </summary>
        public void Add(CommonUsedElement element)
        {

            BaseAdd(element);
            if (element.Enable == "Y")
            {
                _EnableList.Add(element);
            }
            else
            {
                _DisableList.Add(element);
            }
        }

        protected override void BaseAdd(ConfigurationElement element)
        {
            // Passing false means an element whose key already exists raises no exception.
            BaseAdd(element, false);
            
        }

        /// <summary>
        /// Removes from the keyed store only when the element is present, then from the list that
        /// matches its current Enable value.
        /// </summary>
        public void Remove(CommonUsedElement element)
        {
            if (BaseIndexOf(element) >= 0)
                BaseRemove(element.Name);

            if (element.Enable == "Y")
            {
                _EnableList.Remove(element);
            }
            else
            {
                _DisableList.Remove(element);
            }
        }

        public void RemoveAt(int index)
        {
            // The element is read before it is removed by position, then dropped from both lists,
            // so its Enable value does not matter.
            CommonUsedElement element = this[index];
            BaseRemoveAt(index);
            _EnableList.Remove(element);
            _DisableList.Remove(element);
        }

        public void Remove(string name)
        {
            // Same as RemoveAt but by key: the element is looked up first, then removed from the
            // store and from both lists.
            CommonUsedElement element = this[name];
            BaseRemove(name);
            _EnableList.Remove(element);
            _DisableList.Remove(element);
        }
        public void Clear()
        {
            // Clears the keyed store and both lists together.
            BaseClear();
            _EnableList.Clear();
            _DisableList.Clear();
        }
    }



    /// <summary>
    /// Editor settings, each stored as a configuration attribute; every setter raises
    /// PropertyChanged with the property's name.
    /// </summary>
    public class PreferenceConfigElement:ConfigurationElement,INotifyPropertyChanged
    {
        /// <summary>
        /// Caches of the comma-joined strings. Each stays null until its property getter fills it;
        /// CloneSetting and Reset also assign the history cache.
        /// </summary>
        private List<string> _recentHistory;
        private List<string> _selfKeywords;
        private List<string> _favoriteKeyword;

        public PreferenceConfigElement()
        {
            
        }

        #region FONT 

        /// <summary>
        /// The default is written as a string; the configuration system converts it to the int 12.
        /// </summary>
        [ConfigurationProperty("FontSize", DefaultValue = "12")]
        public int FontSize
        {
            get { return (int)this["FontSize"]; }
            set
            {
                this["FontSize"] = value;
                OnPropertyChanged("FontSize");
            }
        }


        [ConfigurationProperty("FontFamily")]
        public FontFamily FontFamily
        {
            get
            {
                FontFamily fontFamily = (FontFamily)this["FontFamily"];
                // Reading with no stored font assigns Consolas through the setter, so the first
                // read stores it and raises PropertyChanged.
                if (fontFamily == null)
                    this.FontFamily = fontFamily = new FontFamily("Consolas");
                
                return fontFamily;
            }
            set
            {
                this["FontFamily"] = value;
                OnPropertyChanged("FontFamily");
            }
        }

        [ConfigurationProperty("TabWidth",DefaultValue="3")]
        public int TabWidth
        {
            get { return (int)this["TabWidth"]; }
            set
            {
                this["TabWidth"] = value;
                OnPropertyChanged("TabWidth");
            }
        }

        #endregion

        [ConfigurationProperty("WordWrap",DefaultValue=false)]
        public bool WordWrap
        {
            get { return (bool)this["WordWrap"]; }
            set
            {
                this["WordWrap"] = value;
                OnPropertyChanged("WordWrap");
            }
        }

        [ConfigurationProperty("CodeCompletion", DefaultValue = false)]
        public bool CodeCompletion
        {
            get { return (bool)this["CodeCompletion"]; }
            set
            {
                this["CodeCompletion"] = value;
                OnPropertyChanged("CodeCompletion");
            }
        }

        #region SUBJECT SELF KEYWORDS

        [ConfigurationProperty("SelfKeyword", DefaultValue = "")]
        public string SelfKeyword
        {
            get
            {
                // Parsing happens on the first read only; later changes go through the cache and
                // the private setter.
                if (this._selfKeywords == null)
                {
                    // Example: "a,,b" splits into a, "", b, and the Remove leaves a, b; the
                    // default "" becomes an empty list. List.Remove drops only the first empty
                    // entry.
                    this._selfKeywords = ((string)this["SelfKeyword"]).Split(new char[] { ',' }).ToList();
                    this._selfKeywords.Remove("");
                }
                
                return (string)this["SelfKeyword"]; 
              }
            private set
            {
                this["SelfKeyword"] = value;
                OnPropertyChanged("SelfKeyword");
            }
        }
        public void AddSelfKeyword(string name)
        {
            if (this._selfKeywords == null)
            {
                this._selfKeywords = new List<string>();
            }
            // Duplicate names are ignored, so a name added here is never repeated in the stored
            // string.
            if (this._selfKeywords.Contains(name)) return;

            this._selfKeywords.Add(name);
            // Writes the joined cache back and raises PropertyChanged; for example, a cache of a,
            // b plus c gives "a,b,c".
            this.SelfKeyword = string.Join(",", this._selfKeywords);
        }
        public void RemoveSelfKeyword(string name)
        {
            // With no cache there is nothing to remove from, so the stored string stays unchanged.
            if (this._selfKeywords == null)
            {
                return;
            }
            this._selfKeywords.Remove(name);
            this.SelfKeyword = string.Join(",", this._selfKeywords);
        }

        public IEnumerable<string> GetSelfKeyword()
        {
            // Both getters can run here (FavoriteKeyword only when SelfKeyword is empty), filling
            // their caches. Returns null when both strings are empty; otherwise it returns the
            // cache list itself, so a caller's changes to it reach later joins.
            if (this.SelfKeyword.Length == 0 && this.FavoriteKeyword.Length == 0) return null;
            return this._selfKeywords;
        }
        #endregion


        #region Favorite Keywords

        [ConfigurationProperty("FavoriteKeyword", DefaultValue = "")]
        public string FavoriteKeyword
        {
            get
            {
                if (this._favoriteKeyword == null)
                {
                    this._favoriteKeyword = ((string)this["FavoriteKeyword"]).Split(new char[] { ',' }).ToList();
                    this._favoriteKeyword.Remove("");
                }
                
                return (string)this["FavoriteKeyword"];
            }
            private set
            {
                this["FavoriteKeyword"] = value;
                OnPropertyChanged("FavoriteKeyword");
            }
        }
        /// <summary>
        /// Same pattern as AddSelfKeyword, applied to the favorite cache and string.
        /// </summary>
        public void AddFavoriteKeyword(string name)
        {
            if (this._favoriteKeyword == null)
            {
                this._favoriteKeyword = new List<string>();
            }
            if (this._favoriteKeyword.Contains(name)) return;

            this._favoriteKeyword.Add(name);
            this.FavoriteKeyword = string.Join(",", this._favoriteKeyword);
        }
        public void RemoveFavoriteKeyword(string name)
        {
            if (this._favoriteKeyword == null) 
            {
                return;
            }
            this._favoriteKeyword.Remove(name);
            this.FavoriteKeyword = string.Join(",", this._favoriteKeyword);
        } 

        public bool IsFavoriteKeywordExist(string name)
        {
            // Calling the FavoriteKeyword getter first fills the cache, so after a non-blank
            // string the null check passes; a blank string answers false at once.
            if (string.IsNullOrWhiteSpace(this.FavoriteKeyword) || this._favoriteKeyword == null) return false;
            return this._favoriteKeyword.Contains(name);
        }

        #endregion





        #region Theme

        [ConfigurationProperty("Theme", DefaultValue = ThemeOptions.Default)]
        public ThemeOptions Theme
        {
            get
            {
                return (ThemeOptions)this["Theme"];
            }
            set
            {
                this["Theme"] = value;
                OnPropertyChanged("Theme");

                // Changing the theme overwrites Foreground: Dark sets white text "FFFFFF", any
                // other value sets black "000000". Callers that also set Foreground must set Theme
                // first, as CloneSetting and Reset do.
                switch (value)
                {
                    case ThemeOptions.Dark: 
                        this.Foreground = "FFFFFF"; 
                        break;
                    default: 
                        this.Foreground = "000000";
                        break;
                }
            }
        }

        #endregion













        #region COLOR
        [ConfigurationProperty("Background", DefaultValue = "FFFFFF")]
        [StringValidator(InvalidCharacters = "~!@#$%^&*()[]{}/;'\"|\\GHIJKLMNOPQRSTUVWXYZ", MinLength = 6, MaxLength = 6)]
        public string Background
        {
            get {
                string value = (string)this["Background"];
                // A stored "FF0000" is replaced by "FFFFFF" on read and written back, which also
                // raises PropertyChanged.
                if (value == "FF0000") this.Background = value = "FFFFFF";
                return value; 
            }
            set
            {
                this["Background"] = value;
                OnPropertyChanged("Background");
            }
        }

        [ConfigurationProperty("Foreground", DefaultValue = "000000")]
        [StringValidator(InvalidCharacters = "~!@#$%^&*()[]{}/;'\"|\\GHIJKLMNOPQRSTUVWXYZ", MinLength = 6, MaxLength = 6)]
        public string Foreground
        {
            get {
                string value = (string)this["Foreground"];
                // A stored "FF0000" is replaced on read by "000000" and written back, raising
                // PropertyChanged.
                if (value == "FF0000") this.Foreground = value = "000000";
                return value;  
            }
            set
            {
                this["Foreground"] = value;
                OnPropertyChanged("Foreground");
            }
        }


        #endregion

        




        [ConfigurationProperty("UndoTimes", DefaultValue = "-1")]
        [IntegerValidator(MinValue = -1, MaxValue = 1000)]
        public int UndoTimes
        {
            get { return (int)this["UndoTimes"]; }
            set
            {
                this["UndoTimes"] = value;
                OnPropertyChanged("UndoTimes");
            }
        }

        [ConfigurationProperty("RecentHistory", DefaultValue="")]
        public string RecentHistory
        {
            get
            {
                if (_recentHistory == null)
                {
                    // As with the keyword caches, the list is built once from the stored string,
                    // and the first empty entry is dropped.
                    _recentHistory = ((string)this["RecentHistory"]).Split(new char[] { ',' }).ToList(); 
                    _recentHistory.Remove("");
                }
                return (string)this["RecentHistory"];
            }
            private set
            {
                this["RecentHistory"] = value;
                OnPropertyChanged("RecentHistory");
            }
        }

        [ConfigurationProperty("RecentHistoryLimit", DefaultValue = "-1")]
        [IntegerValidator(MinValue = -1, MaxValue = 99)]
        public int RecentHistoryLimit
        {
            get
            {
                return (int)this["RecentHistoryLimit"];
            }
            set
            {
                this["RecentHistoryLimit"] = value;
                OnPropertyChanged("RecentHistoryLimit");
            }

        }

        public void AddHistory(string file)
        {
            // Expects _recentHistory to exist already, created by the RecentHistory getter,
            // CloneSetting or Reset; otherwise Contains throws NullReferenceException. A file
            // already listed stays where it is rather than moving to the front.
            if (_recentHistory.Contains(file)) return;

            // Both branches put the new file at the front; the newest entry is always first.
            if (_recentHistory.Count > 0)
            {
                _recentHistory.Insert(0, file);
            }
            else
            {
                _recentHistory.Add(file);
            }

            // Keeps the newest RecentHistoryLimit entries. Example: limit 3 with a, b, c and new d
            // gives d, a, b, c, then RemoveRange(3, 1) leaves d, a, b. A limit of 0 empties the
            // list.
            if (this.RecentHistoryLimit >= 0 && _recentHistory.Count > this.RecentHistoryLimit)
            {
                _recentHistory.RemoveRange(this.RecentHistoryLimit, _recentHistory.Count - this.RecentHistoryLimit);
            }
            this.RecentHistory = string.Join(",", _recentHistory);
        }

        public void RemoveHistory(string file)
        {
            // An unknown file leaves the list unchanged, but the string is still rewritten and
            // PropertyChanged still raised.
            _recentHistory.Remove(file);
            this.RecentHistory = string.Join(",", _recentHistory);
        }

        public void ClearHistory()
        {
            // Clears the cache and the stored string together, keeping them in step.
            this._recentHistory.Clear();
            this.RecentHistory = "";
        }

        [ConfigurationProperty("BackupLimit",DefaultValue="1")]
        [IntegerValidator(MinValue=1,MaxValue=99)]
        public int BackupLimit
        {
            get { return (int)this["BackupLimit"]; }
            set
            {
                this["BackupLimit"] = value;
                OnPropertyChanged("BackupLimit");
            }
        }


       #region HANDLE PROPERTY CHANGE

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string property)
        {
            // Raised only when at least one handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion

        public object Clone()
        {
            // Shallow copy: the clone shares the keyword and history list objects with this
            // instance.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// 從 source 複製 Setting Element 的值給目前的 Setting Element
        /// </summary>
        /// <param name="source"></param>
        internal void CloneSetting(PreferenceConfigElement source)
        {

            // Theme goes first because its setter rewrites Foreground; source.Foreground, copied
            // below, then overrides it. Every setter here raises PropertyChanged.
            this.Theme = source.Theme;
            this.Background = source.Background;
            this.BackupLimit = source.BackupLimit;
            this.FontFamily = source.FontFamily;
            this.FontSize = source.FontSize;
            this.Foreground = source.Foreground;
            this.TabWidth = source.TabWidth;
            this.WordWrap = source.WordWrap;
            this.UndoTimes = source.UndoTimes;
            this.CodeCompletion = source.CodeCompletion;
            this.RecentHistoryLimit = source.RecentHistoryLimit;
            this.RecentHistory = source.RecentHistory;
            // Reading source.RecentHistory on the line above fills the source cache, so this copy
            // is never built from null. The new list keeps the two elements' caches independent.
            this._recentHistory = new List<string>(source._recentHistory);

        }

        public void Reset()
        {
            // A fresh element not loaded from any file returns each property's declared default,
            // including Consolas from the FontFamily getter.
            PreferenceConfigElement defaultValue = new PreferenceConfigElement();

            this.Theme = defaultValue.Theme;
            this.Background = defaultValue.Background;
            this.BackupLimit = defaultValue.BackupLimit;
            this.FontFamily = defaultValue.FontFamily;
            this.FontSize = defaultValue.FontSize;
            this.Foreground = defaultValue.Foreground;
            this.TabWidth = defaultValue.TabWidth;
            this.WordWrap = defaultValue.WordWrap;
            this.UndoTimes = defaultValue.UndoTimes;
            this.CodeCompletion = defaultValue.CodeCompletion;
            this.RecentHistoryLimit = defaultValue.RecentHistoryLimit;
            // History is emptied rather than defaulted; SelfKeyword and FavoriteKeyword keep their
            // current values.
            this.RecentHistory = "";
            this._recentHistory = new List<string>();

        }
    }


}

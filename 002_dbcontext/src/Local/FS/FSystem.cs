/*
 * Loads folders, purses, currencies, persons, costs and incomes from FinanceDB into static
 * in-memory caches and builds a tree of FsItem wrappers from the folders and purses. Init loads
 * every cache on first use when any of them is null. After that, lookups read only the caches
 * until Root, UpdateCurrencies or RefreshPersons reloads data. Reading Root reloads everything,
 * then links each folder to its child folders and purses through Parents, starting at the folder
 * whose ParentID is Guid.Empty. Lookups scan the caches linearly and return null, "?", an empty
 * string or a localized text on a miss.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using dbcontext;

namespace dbcontext.Local.FS
{
    /// <summary>
    /// Wraps a Folder (Type 0) or Purse (Type 1) entity, kept in Tag, for display in the tree.
    /// Parents holds the items placed under it, child folders first and then purses.
    /// </summary>
    public sealed class FsItem
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public object Tag { get; set; }
        public string CurrencyName { get; set; }
        public string CurrencyDisplay { get; set; }
        public ObservableCollection<FsItem> Parents
        {
            get
            {
                return _parents;
            }
        }
        public override string ToString()
        {
            return this.Name;
        }
        /// <summary>
        /// Two items are equal when their IDs match, so Contains and Find in FSystem match items
        /// from different loads. obj is cast directly, so an argument that is not an FsItem throws
        /// InvalidCastException.
        /// </summary>
        public override bool Equals(object obj)
        {
            FsItem i = (FsItem)obj;
            return this.ID == i.ID;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        private readonly ObservableCollection<FsItem> _parents = new ObservableCollection<FsItem>();
    }
    public static class FSystem
    {
        private static ObservableCollection<FsItem> AllFolders = null;
        private static ObservableCollection<FsItem> AllPurses = null;
        private static ObservableCollection<Currency> AllCurrencies = null;
        private static ObservableCollection<Person> AllPersons = null;
        private static ObservableCollection<Cost> AllCosts = null;
        private static ObservableCollection<Income> AllIncomes = null;

        private static ObservableCollection<FsItem> Tree = new ObservableCollection<FsItem>();
        private static List<FsItem> LocalFolders = new List<FsItem>();

        /// <summary>
        /// Each read builds a new collection and reloads all caches from the database, so callers
        /// should keep the result rather than read Root repeatedly.
        /// </summary>
        public static ObservableCollection<FsItem> Root
        {
            get
            {
                Tree = new ObservableCollection<FsItem>();
                BuildTree();
                return Tree;
            }
        }
        private static void BuildTree()
        {
            Tree.Clear();
            RetrieveFromDB();
            FsItem root = GetRootFolder();
            // With no root folder the tree stays empty.
            if (root == null) return;
            if (AllFolders != null) AllFolders.Add(root);
            // LocalFolders holds only the items of this build, so GetLocalFolder finds them and not
            // those of an older tree.
            LocalFolders.Clear();
            LocalFolders.Add(root);

            FillFolder(root);
            Tree.Add(root);
        }
        /// <summary>
        /// Returns the item in the current tree with the same ID as local, or null if it is not
        /// there. The list is filled only when Root is read.
        /// </summary>
        public static FsItem GetLocalFolder(FsItem local)
        {
            return LocalFolders.Find(i => i.Equals(local));
        }
        /// <summary>
        /// Works depth-first: each child folder is filled before it is added to item.Parents, and
        /// the folder's purses are appended after all child folders. Children are found by
        /// Folder.ParentID matching item.ID, and purses by Purse.FolderID.
        /// </summary>
        private static void FillFolder(FsItem item)
        {
            foreach (FsItem folder in GetFoldersByID(item.ID)) 
            {
                if (!LocalFolders.Contains(folder)) LocalFolders.Add(folder);
                FillFolder(folder);
                item.Parents.Add(folder); 
            }
            foreach (FsItem purse in GetPursesByFolderID(item.ID)) item.Parents.Add(purse);
        }
        /// <summary>
        /// Loads only when some cache is null. Once all are set it never reloads, so database
        /// changes stay unseen until a refresh method or Root runs.
        /// </summary>
        private static void Init()
        {
            if (AllCurrencies == null || AllFolders == null || AllPurses == null || AllPersons == null || AllIncomes == null || AllCosts == null)
                RetrieveFromDB();
        }
        /// <summary>
        /// Returns the item's ID followed by every item under it in depth-first order. For example,
        /// folder A holding folder B (which holds purse P) and purse Q yields A, B, P, Q. Parents
        /// is filled only by BuildTree, so an item not taken from Root yields just its own ID.
        /// </summary>
        public static IEnumerable<Guid> GetItemsIDsFromFolder(FsItem item)
        {
            Init();
            List<Guid> List = new List<Guid>() {item.ID};
            GetRecursiveIDs(List ,item);
            return List;
        }
        private static void GetRecursiveIDs(ICollection<Guid> ids, FsItem item)
        {
            foreach (FsItem Parent in item.Parents)
            {
                ids.Add(Parent.ID);
                GetRecursiveIDs(ids, Parent);
            }
        }
        private static ObservableCollection<FsItem> GetFoldersByID(Guid id)
        {
            Init();
            IEnumerable<FsItem> Folders = AllFolders.Where(i => ((Folder)i.Tag).ParentID == id);
            return new ObservableCollection<FsItem>(Folders);
        }
        public static String GetCurrencyDisplayByID(Guid id)
        {
            Init();
            IEnumerable<Currency> currencies = AllCurrencies.Where(i => i.ID == id);
            if (currencies.Count() > 0)
            {
                Currency first = currencies.First();
                return first.Display;
            }
            return "?";
        }
        /// <summary>
        /// Prefers a currency flagged IsDefault, then the first with Rate exactly 1, then null.
        /// GetDefaultCurrency has no such fallback.
        /// </summary>
        public static Currency GetMainCurrency()
        {           
            Init();
            var ms = AllCurrencies.Where(i => i.IsDefault);
            if (ms.Count() > 0) return ms.First();
            else
            {
                ms = AllCurrencies.Where(i => i.Rate == (decimal)1.0);
                if (ms.Count() > 0) return ms.First();
                return null;
            }
        }
        public static Currency GetCurrencyByID(Guid id)
        {
            Init();
            IEnumerable<Currency> Cs = AllCurrencies.Where(i => i.ID == id);
            if (Cs.Count() > 0) return Cs.First();
            else return null;

        }
        /// <summary>
        /// The name comparison uses string ==, which is ordinal and case-sensitive.
        /// </summary>
        public static Currency GetCurrencyByName(String Name)
        {
            Init();
            IEnumerable<Currency> Cs = AllCurrencies.Where(i => i.Name == Name);
            if (Cs.Count() > 0) return Cs.First();
            else return null;
        }
        public static String GetCurrencyNameByID(Guid id)
        {
            Init();
            IEnumerable<Currency> currencies = AllCurrencies.Where(i => i.ID == id);
            if (currencies.Count() > 0)
            {
                Currency first = currencies.First();
                return first.Name;
            }
            // An unknown ID gives a localized text rather than null, unlike GetCurrencyByID.
            return Localization.LocalizationManager.Str("UNKNOWN_TEXT");
        }
        private static ObservableCollection<FsItem> GetPursesByFolderID(Guid id)
        {
            Init();
            IEnumerable<FsItem> Purses = AllPurses.Where(i => ((Purse)i.Tag).FolderID == id);
            return new ObservableCollection<FsItem>(Purses);
        }
        public static Currency GetDefaultCurrency()
        {
            Init();
            IEnumerable<Currency> ms = AllCurrencies.Where(i => i.IsDefault);
            if (ms.Count() > 0) return ms.First();
            else return null;
        }
        private static FsItem GetRootFolder()
        {
            Init();
            // The root is the first folder with an empty ParentID; if none exists BuildTree leaves
            // the tree empty.
            IEnumerable<FsItem> Root = AllFolders.Where(i => ((Folder)i.Tag).ParentID == Guid.Empty);
            if (Root.Count() > 0) return Root.First();
            else return null;
        } 
        /// <summary>
        /// Init runs first so that, if any cache is still null, the full load happens before the
        /// currencies are replaced with a fresh query.
        /// </summary>
        public static void UpdateCurrencies()
        {
            Init();
            using (FinanceDB db = new FinanceDB())
            {
                IEnumerable<Currency> Currencies = db.Currency.Select(i => i);
                AllCurrencies = new ObservableCollection<Currency>(Currencies);
                GC.Collect();
            }
        }
        public static Person GetPersonByID(Guid id)
        {
            Init();

            IEnumerable<Person> ms = AllPersons.Where(i => i.ID == id);
            if (ms.Count() > 0) return ms.First();
            else return null;
            
        }
        /// <summary>
        /// Looks the ID up among Income rows and yields an empty string when the ID is unknown.
        /// GetDestinationByID does the same with Cost rows.
        /// </summary>
        public static String GetSourceByID(Guid id)
        {
            Init();

            IEnumerable<Income> ms = AllIncomes.Where(i => i.ID == id);
            if (ms.Count() > 0) return ms.First().Name;
            else return "";
   
        }
        public static String GetDestinationByID(Guid id)
        {
            Init();

            IEnumerable<Cost> ms = AllCosts.Where(i => i.ID == id);
            if (ms.Count() > 0) return ms.First().Name;
            else return "";

        }
        /// <summary>
        /// Replaces only the person cache and skips Init, so the other caches stay as they are.
        /// </summary>
        public static void RefreshPersons()
        {
            using (FinanceDB db = new FinanceDB())
            {
                IEnumerable<Person> Persons = db.Person.Select(i => i);
                AllPersons = new ObservableCollection<Person>(Persons);
            }
        }
        /// <summary>
        /// Each query is materialized into a collection inside the using block, because a deferred
        /// query cannot run after the context is disposed. All six caches are replaced, so FsItem
        /// objects from an earlier load are no longer in AllFolders or AllPurses.
        /// </summary>
        private static void RetrieveFromDB()
        {
            using (FinanceDB db = new FinanceDB())
            {
                IEnumerable<FsItem> Folders = db.Folder.Select(i => new FsItem()
                {
                    Name = i.Name,
                    Tag = i,
                    Type = 0,
                    ID = i.ID
                });
                AllFolders = new ObservableCollection<FsItem>(Folders);

                IEnumerable<FsItem> Purses = db.Purse.Select(i => new FsItem()
                {
                    Name = i.Name,
                    Tag = i,
                    Type = 1,
                    ID = (Guid)i.ID
                });
                AllPurses = new ObservableCollection<FsItem>(Purses);

                IEnumerable<Currency> Currencies = db.Currency.Select(i => i);
                AllCurrencies = new ObservableCollection<Currency>(Currencies);

                IEnumerable<Person> Persons = db.Person.Select(i => i);
                AllPersons = new ObservableCollection<Person>(Persons);

                IEnumerable<Cost> Dests = db.Cost.Select(i => i);
                AllCosts = new ObservableCollection<Cost>(Dests);

                IEnumerable<Income> Sources = db.Income.Select(i => i);
                AllIncomes = new ObservableCollection<Income>(Sources);

                GC.Collect();
                
            }
        }
    }
}

/*
 * Answers ancestry questions between FsItem objects by walking their Parents collections
 * recursively, so a move can be refused when it targets the moved item or anything reachable
 * through its Parents.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace dbcontext.Local.FS
{
    public static class FSHelper
    {
        public static bool IsFolderToFolderAvialable(FsItem to, FsItem from)
        {
            // Include(from, to) is true when to equals from or appears anywhere along from's
            // Parents chain, so the move is allowed only when that is false.
            return !Include(from, to);
        }

        public static bool IsPurseToFolderAvialable(FsItem to, FsItem from)
        {
            return !Include(from, to);
        }

        public static bool Include(ObservableCollection<FsItem> coll, FsItem item)
        {

            // An element of coll that equals item is not a match by itself; only item appearing in
            // an element's Parents ancestry counts.
            foreach (var i in coll)
            {
                if (FFHelper(i.Parents, item))
                    return true;
            }
            return false;
        }

        public static bool Include(FsItem it, FsItem item)
        {
            if (it == item) return true;
            if (FFHelper(it.Parents, item)) return true;
            return false;
        }

        static bool FFHelper(ObservableCollection<FsItem> coll, FsItem toFind)
        {
            // Checks the direct level first, then descends depth-first into each entry's own
            // Parents.
            if (coll.Where(i => i == toFind).Count() > 0)
                return true;
            foreach (var i in coll)
            {
                if (FFHelper(i.Parents, toFind))
                    return true;
            }
            return false;
        }

    }
}

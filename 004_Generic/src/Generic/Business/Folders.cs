/*
 * Static database operations on folders, each opening its own FinanceDB context and saving before
 * it is disposed. Add stores a folder under a fresh Guid. Remove deletes every folder and purse
 * whose ID is among those gathered by FSystem.GetItemsIDsFromFolder for the item. Update copies
 * name, parent and description onto the stored folder with the same ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dbcontext;

using dbcontext.Local.FS;
using dbcontext.Sources;

namespace Generic.Business
{
	public static class Folders
	{
		public static void Add(dbcontext.Folder folder)
		{
			using (FinanceDB dbContext = new FinanceDB())
			{
				// Any ID the caller set is overwritten.
				folder.ID = Guid.NewGuid();

				dbContext.AddToFolder(folder);
				dbContext.SaveChanges();
			}
		}

		public static void Remove(FsItem item)
		{
			using (FinanceDB dbContext = new FinanceDB())
			{
				IEnumerable<Guid> items = FSystem.GetItemsIDsFromFolder(item);

				var baseIDs = from i in dbContext.Folder select i;

				foreach (dbcontext.Folder i in baseIDs)
				{
					if (items.Contains(i.ID))
					{
						dbContext.DeleteObject(i);
					}
				}

				var pBaseIDs = from i in dbContext.Purse select i;

				foreach (dbcontext.Purse i in pBaseIDs)
				{
					if (items.Contains(i.ID))
					{
						dbContext.DeleteObject(i);
					}
				}

				dbContext.SaveChanges();
			}
		}

		public static void Update(dbcontext.Folder item)
		{
			using (FinanceDB dbContext = new FinanceDB())
			{
				var folders = from f in dbContext.Folder
							  where f.ID == item.ID
							  select f;

				// When no stored folder has this ID, nothing is changed or saved.
				if (folders.Count() > 0)
				{
					var f1 = folders.First();

					f1.Name = item.Name;
					f1.ParentID = item.ParentID;
					f1.Description = item.Description;

					dbContext.SaveChanges();
				}
			}
		}
	}
}

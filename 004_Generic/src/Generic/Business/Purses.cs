/*
 * Static data-access operations on purse balances, where each method opens its own FinanceDB
 * context, finds purses by ID, changes the tracked row and saves before the context is disposed.
 * Purse arguments serve only as keys, so their in-memory Value is not refreshed by Push, Transfer,
 * Spend or the distribution methods. Push, Transfer and Remove look up with First, which throws
 * when the ID is absent, while the other methods check Count first and skip a missing purse.
 */
namespace Generic.Business
{
	using System;
	using System.Collections.Generic;
	using Generic.Objects;
	using System.Linq;
	using Generic.Helpers;
	using dbcontext;
	using dbcontext.Local.FS;

	public static class Purses
	{
		public static void Add (Purse purse)
		{
			using (FinanceDB db = new FinanceDB ()) {
					// Overwrites any ID the caller set, and the caller's object keeps the new ID.
					purse.ID = Guid.NewGuid ();
				db.AddToPurse (purse);
				db.SaveChanges ();
			}
		}
		
		public static void Add (Guid folderId, string name)
		{
			using (FinanceDB db = new FinanceDB ()) {
				// New purses start at a zero balance; CurrencyID is left at its default here.
				db.AddToPurse (new Purse () {
					FolderID = folderId,
					Name = name,
					ID = Guid.NewGuid (),
					Value = 0
				});
				db.SaveChanges ();
			}
		}
		
		public static void Push (Purse purse, decimal amount)
		{
			using (FinanceDB db = new FinanceDB ()) {
				// First throws when no purse has this ID, and then nothing is saved.
				var item = db.Purse.Where (p => p.ID == purse.ID).First ();
				item.Value += amount;
				db.SaveChanges ();
			}
		}

		public static bool Transfer (Purse sourcePurse, Purse destPurse, decimal amount)
		{
			
			using (FinanceDB db = new FinanceDB ()) {
				var p1 = db.Purse.Where (p => p.ID == sourcePurse.ID).First ();
				var p2 = db.Purse.Where (p => p.ID == destPurse.ID).First ();

				var c1 = FSystem.GetCurrencyByID (p1.CurrencyID);
				var c2 = FSystem.GetCurrencyByID (p2.CurrencyID);

				// With different currencies the source is debited in its own currency and the
				// destination credited with the converted sum, e.g. 100 leaves the source and
				// ConvertMoney(100, c1, c2) arrives.
				if (c1 != c2) {
					p1.Value -= amount;
					p2.Value += CurrencyHelper.ConvertMoney (amount, c1, c2);
				} else {
					p1.Value -= amount;
					p2.Value += amount;
				}
				db.SaveChanges ();
			}
			
			// Reached only after SaveChanges succeeds; a missing purse or failed save throws
			// instead of returning false.
			return true;
		}

		public static void Spend (Purse sourcePurse, decimal amount)
		{
			using (FinanceDB db = new FinanceDB ()) {
				var p = from purse in db.Purse
				where purse.ID == sourcePurse.ID
				select purse;

				if (p.Count () > 0) {
					var item = p.First ();
					item.Value -= amount;
				}

				// Runs even when no purse matched, in which case nothing changes.
				db.SaveChanges ();
			}
		}

		public static void Update (Purse item)
		{
			using (FinanceDB db = new FinanceDB ()) {
				var p = from i in db.Purse
				where i.ID == item.ID
				select i;

				if (p.Count () > 0) {
					var required = p.First ();
					
					required.Name = item.Name;
					required.CurrencyID = item.CurrencyID;
					required.Description = item.Description;
					// The balance is taken from item as well, replacing whatever the stored row
					// holds.
					required.Value = item.Value;
					required.FolderID = item.FolderID;
					
					db.SaveChanges ();
				}
				
			}
		}

		public static void Remove (FsItem item)
		{
			using (FinanceDB db = new FinanceDB ()) {
					var pq = from i in db.Purse
				where i.ID == item.ID
				select i;

				var p = pq.First ();
				db.DeleteObject (p);

				db.SaveChanges ();
			}
		}

		/// <summary>
		/// Lazy iterator: the query runs and the context stays open only while the caller
		/// enumerates, and each purse becomes "Name [Value]", e.g. "Cash [250]".
		/// </summary>
		public static IEnumerable<IDObject> GetPurses ()
		{
			using (FinanceDB db = new FinanceDB ()) {
				var purses = from p in db.Purse
				select p;

				foreach (var p in purses) {
					var o = new IDObject ();
					o.Display = string.Format ("{0} [{1}]", p.Name, p.Value);
					o.ID = p.ID;
					yield return o;
				}
			}
			yield break;
		}

		public static void DistributePtM (Generic.Money.MoneyDestribution distr)
		{
			using (FinanceDB db = new FinanceDB ()) {
				// All entries share one context and one SaveChanges, so the deductions are stored
				// together.
				foreach (var val in distr.Distributions) {
					var selectedPurse = from p in db.Purse
					where p.ID == val.Purse.ID
					select p;

					if (selectedPurse.Count () > 0) {
						var purse = selectedPurse.First ();
						purse.Value -= val.Money.Value;
					}
				}
				db.SaveChanges ();
			}
		}
		
		/// <summary>
		/// Mirror of DistributePtM that adds each entry's money instead of subtracting it.
		/// </summary>
		public static void DistributeMtP (Generic.Money.MoneyDestribution distr)
		{
			using (FinanceDB db = new FinanceDB ()) {
				foreach (var val in distr.Distributions) {
					var selectedPurse = from p in db.Purse
					where p.ID == val.Purse.ID
					select p;

					if (selectedPurse.Count () > 0) {
						var purse = selectedPurse.First ();
						purse.Value += val.Money.Value;
					}
				}
				db.SaveChanges ();
			}
		}

		public static void ProcessLoan (Purse p, Loan item)
		{
			using (FinanceDB db = new FinanceDB ()) {
				var selectedPurse = from i in db.Purse
				where
					i.ID == p.ID
				select i;
		
				if (selectedPurse.Count () > 0) {
					var purse = selectedPurse.First ();
					purse.Value -= item.Amount;
					db.SaveChanges ();
				}
			}
		}
	};
}

/*
 * Writes one history entry to the database, stamped with a new Guid and the local current time.
 */
using System;

using dbcontext;

namespace Generic.Business
{
	public static class Histories
	{
		public static void Add(string message)
		{
			using (FinanceDB dbContext = new FinanceDB())
			{
				var history = new dbcontext.History
				{
					ID = Guid.NewGuid(),
					Date = DateTime.Now,
					Message = message
				};

				dbContext.AddToHistory(history);

				dbContext.SaveChanges();
			}
		}

	}
}

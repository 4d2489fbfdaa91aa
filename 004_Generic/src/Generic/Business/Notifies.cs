/*
 * Adds, removes and reads reminder records, opening a new FinanceDB context in each call. Get is
 * lazy: it walks every record, deletes those whose delete date has passed, and yields an Event for
 * each one due in fewer than four days. The Event's importance comes from the red and yellow day
 * thresholds in SettingsManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dbcontext;


namespace Generic.Business
{
    public class Notifies
    {
        public static void Add(Notify notify)
        {
            using (FinanceDB context = new FinanceDB())
            {
                // Any ID the caller set is replaced, so each added record gets a new key.
                notify.ID = Guid.NewGuid();
                context.AddToNotify(notify);
                context.SaveChanges();
            }
        }

        public static void Delete(Notify notify)
        {
            using (FinanceDB context = new FinanceDB())
            {

                var items = from i in context.Notify where i.ID == notify.ID select i;

                // A record that no longer exists is ignored.
                if (items.Count() > 0)
                {
                    context.DeleteObject(items.First());
                    context.SaveChanges();
                }             
            }
        }

        public static IEnumerable<Finance.Scheduler.Event> Get()
        {
            // Nothing here runs until the caller enumerates, and the context stays open until
            // enumeration ends.
            using (FinanceDB db = new FinanceDB())
            {
                var listnotifies = from i in db.Notify select i;

                foreach (var notify in listnotifies)
                {
                    if (notify.DeleteDate <= DateTime.Now)
                    {
                        db.DeleteObject(notify);
                    }
                    else
                    {
                        DateTime notifyDate = notify.Date;
                        // Parsing the short date string drops the time of day, so the difference
                        // counts whole calendar days.
                        DateTime selected = DateTime.Parse(notifyDate.ToShortDateString());
                        DateTime now = DateTime.Parse(DateTime.Now.ToShortDateString());


                        int days = (selected - now).Days;

                        // Past dates give negative days and pass too; a note due in two days gives
                        // days 2 and is reported.
                        if (days < 4)
                        {
                            Finance.Scheduler.Event nev = new Finance.Scheduler.Event();
                            nev.Message = notify.Message;

                            TimeSpan diff = selected - now;
                            if (diff <= TimeSpan.FromDays(Settings.SettingsManager.RedDays))
                                nev.Importance = 0; // Red
                            else if (diff <= TimeSpan.FromDays(Settings.SettingsManager.YellowDays))
                                nev.Importance = 1; // Yellow
                            else
                                nev.Importance = 2; // Green

                            yield return nev;
                        }
                    }

                    // Changes are saved after every record, so each deletion is committed as it is
                    // made.
                    db.SaveChanges();
                }
            }
        }

    }
}

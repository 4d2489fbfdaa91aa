/*
 * Stores a new task with the given text, expiry and importance, stamped with the current time and
 * a fresh ID, in its own FinanceDB context.
 */
using System;
using dbcontext;
using System.Windows.Controls;
using System.Windows;

namespace Generic.Business
{
    public static class Tasks
    {
        public static void Add(string message, DateTime expires, int importance)
        {
            using (FinanceDB db = new FinanceDB())
            {
                db.AddToTask(new Task() { Created = DateTime.Now, ID = Guid.NewGuid(), Text = message,Importance = importance, Expires = expires });
                db.SaveChanges();
            }
        }
    }
}

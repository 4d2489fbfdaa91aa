/*
 * Checks the folder and purse tree that FSystem builds, with folders listed before purses. It
 * checks that removing a folder takes everything under it. It also checks that a database rebuilt
 * from the shipped FinanceDB.sql gives a lone root folder. The last class checks that the default
 * currency can move to another currency, with the rates rescaled to match.
 */
using System;
using System.Data.EntityClient;
using System.IO;
using System.Linq;
using dbcontext;
using dbcontext.Local.FS;
using dbcontext.Sources;
using Generic;
using Generic.Business;
using Xunit;

namespace Tests
{
    public class TreeTests : TestDatabase
    {
        [Fact]
        public void FoldersHoldPursesAndGoWithTheirContents()
        {
            var savings = new Folder { Name = "Savings", ParentID = Root.ID };
            Folders.Add(savings);
            var deposit = new Folder { Name = "Deposit", ParentID = savings.ID };
            Folders.Add(deposit);
            // This overload makes a purse from a folder ID and a name alone.
            Purses.Add(savings.ID, "Bank");
            Purses.Add(deposit.ID, "Term");
            var cash = AddPurse(Rub, 5m);

            // Only the folder with an empty parent ID becomes a root, so there is exactly one.
            var root = FSystem.Root.Single();
            Assert.Equal("Root", root.Name);
            // Folders come before purses in each folder.
            Assert.Equal(new[] { "Savings", "Rouble purse" }, root.Parents.Select(i => i.Name));
            Assert.Equal(new[] { FsItemTypes.Folder, FsItemTypes.Purse }, root.Parents.Select(i => i.Type));
            var savingsItem = root.Parents[0];
            Assert.Equal(new[] { "Deposit", "Bank" }, savingsItem.Parents.Select(i => i.Name));

            // Removes Savings together with Deposit and both of their purses; only Root and the
            // cash purse remain.
            FinanceManager.RemoveItem(savingsItem);

            Assert.Equal(new[] { cash.ID }, DataSources.Purses.Select(i => i.ID));
            using (var db = new FinanceDB())
                Assert.Equal(new[] { Root.ID }, db.Folder.Select(i => i.ID).ToArray());
            Assert.Equal(new[] { "Rouble purse" }, FSystem.Root.Single().Parents.Select(i => i.Name));
            // The folder found after a rebuild is the one of the new tree.
            Assert.Equal(new[] { "Rouble purse" }, FSystem.GetLocalFolder(root).Parents.Select(i => i.Name));

            // A database with no root folder gives an empty tree.
            DBHelper.ClearDB();
            Assert.Empty(FSystem.Root);
        }
    }

    /// <summary>
    /// Not based on TestDatabase: it drops and recreates the whole public schema of the connected
    /// database, which erases all of its data.
    /// </summary>
    public class NewDatabaseTests
    {
        [Fact]
        public void SchemaShipsTheRootFolder()
        {
            // The database made anew from FinanceDB.sql, as the README says.
            using (var db = new FinanceDB())
            {
                // StoreConnection is the provider's own connection beneath the Entity Framework
                // one, so raw SQL can be sent to it.
                var connection = ((EntityConnection)db.Connection).StoreConnection;
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "DROP SCHEMA public CASCADE; CREATE SCHEMA public; "
                    + File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FinanceDB.sql"));
                command.ExecuteNonQuery();
            }

            var root = FSystem.Root.Single();
            Assert.Equal(FsItemTypes.Folder, root.Type);
            // Tag holds the Folder entity, and an empty ParentID marks it as the root.
            Assert.Equal(Guid.Empty, ((Folder)root.Tag).ParentID);
            Assert.Empty(root.Parents);
        }
    }

    public class CurrencyTests : TestDatabase
    {
        [Fact]
        public void FirstCurrencyIsDefaultAndTheDefaultCanMove()
        {
            // The first currency added becomes the default with rate 1, whatever rate it was
            // given.
            Assert.True(Rub.IsDefault);
            Assert.Equal(1m, Rub.Rate);
            Assert.False(Eur.IsDefault);
            Assert.Same(FSystem.GetDefaultCurrency(), FSystem.GetCurrencyByID(Rub.ID));

            // Makes Eur the default and rescales the rates so that Eur is 1 and Rub becomes 1 /
            // 0.5 = 2.
            Currencies.ConvertCurrencyRate(Eur);

            // Both currencies are fetched again from FSystem to see the rescaled values.
            var eur = FSystem.GetCurrencyByID(Eur.ID);
            var rub = FSystem.GetCurrencyByID(Rub.ID);
            Assert.True(eur.IsDefault);
            Assert.Equal(1m, eur.Rate);
            Assert.False(rub.IsDefault);
            Assert.Equal(2m, rub.Rate);
            Assert.Same(eur, FSystem.GetMainCurrency());
        }
    }
}

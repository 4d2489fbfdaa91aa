/*
 * Enumeration naming the kind of change recorded: add, remove or update.
 */
using Generic.Business;
using Localization;
using System.Windows;

namespace Generic.Helpers
{
    #region History Actions

    public enum HistoryAction
    {
        ADD,
        REMOVE,
        UPDATE
    }

    #endregion History Actions
}

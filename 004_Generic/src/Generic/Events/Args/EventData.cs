/*
 * Enumerations naming event kinds and tab identifiers. Members get the integer values 0, 1, 2 and
 * so on in declared order. Inserting or reordering members therefore changes the number of any
 * member stored or compared as an integer.
 */
using System;

namespace Generic.Events.Args
{
    #region Event Type Enum

    public enum EEventType
    {
        MAINWINDOW_LOADED,
        HISTORY_CLEAR,
        CURRENCY_LIST_UPDATE,
        ADD_CURRENCY,
        REMOVE_CURRENCY,
        UPDATE_HISTORY,
        ADD_PURSE,
        REMOVE_PURSE,
        UPDATE_PURSE,
        ADD_FOLDER,
        REMOVE_FOLDER,
        UPDATE_FOLDER,
        TAB_CHANGE,
        ADD_PERSON,
        REMOVE_PERSON,
        PERSON_LIST_UPDATE,
        JOURNAL_LIST_UPDATE
    }

    #endregion Event Type Enum

    #region ArgsEnum

    public enum EArgs
    {
        TAB_WELCOME,
        TAB_CURRENCY,
        TAB_EXPENDITURE,
        TAB_JOURNAL,
        TAB_REPORTS,
        TAB_ANALYZE,

    }

    #endregion ArgsEnum
}

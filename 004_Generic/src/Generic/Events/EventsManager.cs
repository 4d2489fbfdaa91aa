/*
 * Central event hub. The static constructor attaches ProcessEvent to a private delegate, and code
 * elsewhere fires events by invoking the delegate returned by Event with an EEventArgs.
 * ProcessEvent switches on the event type and calls a handler. Most handlers post a fixed status
 * text through StatusHelper, and tab changes are routed separately with their extra argument.
 * Event has only a getter, so outside code can invoke the delegate but cannot add or remove
 * handlers.
 */
using System;
using Generic.Helpers;
using Generic.Events.Args;
using System.Windows.Controls;
using System.Windows;
using Generic.Templates;

namespace Generic.Events
{
    /// <summary>
    /// Менеджер событий
    /// </summary>
    public static class EventsManager
    {
        private static EventHandler<EEventArgs> _event;
        public static EventHandler<EEventArgs> Event { get { return _event; } }
        static EventsManager()
        {
            // The static constructor runs before Event is first read, so the delegate is never
            // null when callers invoke it.
            _event += new EventHandler<EEventArgs>(ProcessEvent);
        }

        /// <summary>
        /// This is the single subscriber attached to Event. It hands each kind of event to its
        /// handler below; kinds without one change nothing.
        /// </summary>
        private static void ProcessEvent(object sender, EEventArgs args)
        {
            // Only TAB_CHANGE uses args.ARGS; the other kinds ignore it.
            switch (args.Event)
            {
                case EEventType.MAINWINDOW_LOADED: MainwindowLoaded(); break;
                case EEventType.HISTORY_CLEAR: HistoryClear(); break;
                case EEventType.CURRENCY_LIST_UPDATE: CurrencyListUpdate(); break;
                case EEventType.ADD_CURRENCY: AddCurrency(); break;
                case EEventType.REMOVE_CURRENCY: RemoveCurrency(); break;
                case EEventType.UPDATE_HISTORY: UpdateHistory(); break;
                case EEventType.ADD_PURSE: AddPurse(); break;
                case EEventType.REMOVE_PURSE: RemovePurse(); break;
                case EEventType.UPDATE_PURSE: UpdatePurse(); break;
                case EEventType.ADD_FOLDER: AddFolder(); break;
                case EEventType.REMOVE_FOLDER: RemoveFolder(); break;
                case EEventType.UPDATE_FOLDER: UpdateFolder(); break;
                // The tab argument is passed through to TabChange.
                case EEventType.TAB_CHANGE: TabChange(args.ARGS); break;
            }
        }

        #region Обработка событий

        /// <summary>
        /// Событие: добавлена валюта
        /// </summary>
        private static void AddCurrency()
        {
            StatusHelper.UpdateStatus("Валюта добавлена");
        }

        /// <summary>
        /// Событие: добавлена папка
        /// </summary>
        private static void AddFolder()
        {
            StatusHelper.UpdateStatus("Папка добавлена");
        }
        /// <summary>
        /// Событие: добавлен кошелек
        /// </summary>
        private static void AddPurse()
        {
            StatusHelper.UpdateStatus("Кошелек добавлен");
        }
        /// <summary>
        /// Событие: удалена папка
        /// </summary>
        private static void RemoveFolder()
        {
            StatusHelper.UpdateStatus("Папка удалена");
        }

        /// <summary>
        /// Runs for UPDATE_FOLDER and posts the folder-updated status text.
        /// </summary>
        private static void UpdateFolder()
        {
            StatusHelper.UpdateStatus("Папка обновлена");
        }

        /// <summary>
        /// Событие: удален кошелек
        /// </summary>
        private static void RemovePurse()
        {
            StatusHelper.UpdateStatus("Кошелёк удалён");
        }
        /// <summary>
        /// Событие: обновлен кошелек
        /// </summary>
        private static void UpdatePurse()
        {
            StatusHelper.UpdateStatus("Кошелёк обновлен");
        }
        /// <summary>
        /// Событие: обновление списка валюты
        /// </summary>
        private static void CurrencyListUpdate()
        {
            StatusHelper.UpdateStatus("Список валюты обновлен");
        }
        /// <summary>
        /// Событие: очистка истории
        /// </summary>
        private static void HistoryClear()
        {
            StatusHelper.UpdateStatus("История очищена");
        }
        /// <summary>
        /// Событие: загрузка главной формы
        /// </summary>
        private static void MainwindowLoaded()
        {
            // Runs once the main window reports it has loaded and shows the ready status.
            StatusHelper.UpdateStatus("Финансовый менеджер. Готово");
        }

        /// <summary>
        /// Событие: удалена валюта
        /// </summary>
        private static void RemoveCurrency()
        {
            StatusHelper.UpdateStatus("Валюта удалена");
        }
        /// <summary>
        /// Событие: переключение вкладок
        /// </summary>
        private static void TabChange(EArgs args)
        {
            // Every tab value, including unlisted ones, reaches a bare break, so a tab change
            // neither updates the status nor changes any state.
            switch (args)
            {
                case EArgs.TAB_WELCOME:
                    break;
                case EArgs.TAB_REPORTS:
                    break;
                case EArgs.TAB_JOURNAL:
                    break;
                case EArgs.TAB_EXPENDITURE:
                    break;
                case EArgs.TAB_CURRENCY:
                    break;
                case EArgs.TAB_ANALYZE:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs for UPDATE_HISTORY and posts the history-updated status text.
        /// </summary>
        private static void UpdateHistory()
        {
            StatusHelper.UpdateStatus("История обновлена");
        }

        #endregion
    }
}

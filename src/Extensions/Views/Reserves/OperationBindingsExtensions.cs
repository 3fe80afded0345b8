/*
 * Adds reservation steps to the reserve list, reserve edit, additional operations and general
 * views, forwarding each to ReservesCommonOperations after a null check on the receiver. The
 * returned views form a chain a test can follow. NavigateToReserveList gives the list,
 * CreateReserveForNewGuest gives an edit view, SetTable returns the edit view again, and
 * TransferReserveToOrder gives an order edit view.
 */
using System;
using System.Diagnostics;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.ReservesCommon;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Reserves
{
    public static class OperationBindingsExtensions
    {
        [DebuggerStepThrough]
        public static IReserveEditView CreateReserveForNewGuest(this IReservesListView reserveListView)
        {
            if (reserveListView == null)
            {
                throw new ArgumentNullException(nameof(reserveListView));
            }

            return ReservesCommonOperations.CreateReserveForNewGuest(reserveListView);
        }

        /// <summary>
        /// Returns the bool from ReservesCommonOperations.NavigateToReserve. reserveDateTime and
        /// date default to default(DateTime), which is DateTime.MinValue, and are forwarded as such
        /// when omitted.
        /// </summary>
        [DebuggerStepThrough]
        public static bool NavigateToReserve(this IView currentView, IReserveModel reserve, DateTime reserveDateTime = default(DateTime),
            bool setDate = false, DateTime date = default(DateTime))
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            return ReservesCommonOperations.NavigateToReserve(currentView, reserve, reserveDateTime, setDate, date);
        }

        [DebuggerStepThrough]
        public static IReservesListView NavigateToReserveList(this IAdditionalOperationsView currentView)
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            return ReservesCommonOperations.NavigateToReserveList(currentView);
        }

        /// <summary>
        /// Returns the string produced by ReservesCommonOperations. setAllData is required, the
        /// per-field flags default to false, and comments and testId stay null unless supplied.
        /// </summary>
        [DebuggerStepThrough]
        public static string SetRandomCustomerProperties(this IReserveEditView reserveEditView, bool setAllData, string comments = null, string testId = null, bool setName = false, bool setSurname = false,
            bool setPhone = false, bool setComment = false, bool setEmail = false, bool setActivityType = false)
        {
            if (reserveEditView == null)
            {
                throw new ArgumentNullException(nameof(reserveEditView));
            }

            return ReservesCommonOperations.SetRandomCustomerProperties(reserveEditView, setAllData, comments, testId, setName, setSurname,
                setPhone, setComment, setEmail, setActivityType);
        }

        /// <summary>
        /// Returns an IReserveEditView so further edits can follow, and section stays null when not
        /// given.
        /// </summary>
        [DebuggerStepThrough]
        public static IReserveEditView SetTable(this IReserveEditView reserveEditView, int table, Section section = null)
        {
            if (reserveEditView == null)
            {
                throw new ArgumentNullException(nameof(reserveEditView));
            }

            return ReservesCommonOperations.SetTable(reserveEditView, table, section);
        }

        /// <summary>
        /// This is the only method here that leads from the reserve screens to an IOrderEditView,
        /// where the order, moving and payment extensions apply.
        /// </summary>
        [DebuggerStepThrough]
        public static IOrderEditView TransferReserveToOrder(this IReserveEditView reserveEditView)
        {
            if (reserveEditView == null)
            {
                throw new ArgumentNullException(nameof(reserveEditView));
            }

            return ReservesCommonOperations.TransferReserveToOrder(reserveEditView);
        }
    }
}

/*
 * Pulls typed views out of an order edit model by filtering its flat Items sequence on one item
 * interface per method. Each method throws ArgumentNullException for a null model, then runs
 * OfType over Items and copies the matches into a new list. The result is a snapshot that later
 * changes to Items do not alter. An item that implements several of these interfaces appears in
 * every matching list, and when nothing matches the result is an empty list rather than null.
 */
using Brarovo.Front.Automation.Interfaces.Models;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Models
{
    /// <summary>
    /// Extensions for <see cref="IOrderEditModel"/>
    /// </summary>
    public static class OrderEditModelExtensions
    {
        public static IReadOnlyList<IOrderCommentItemModel> GetAllComments(this IOrderEditModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // OfType drops null entries along with items of other types, and ToList enumerates
            // Items once, right away.
            return model.Items.OfType<IOrderCommentItemModel>().ToList();
        }

        public static IReadOnlyList<IOrderComponentModel> GetAllComponents(this IOrderEditModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return model.Items.OfType<IOrderComponentModel>().ToList();
        }

        public static IReadOnlyList<IOrderComponentModifierModel> GetAllComponentModifiers(this IOrderEditModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return model.Items.OfType<IOrderComponentModifierModel>().ToList();
        }

        public static IReadOnlyList<IOrderCompoundCommentItemModel> GetAllCompoundComments(this IOrderEditModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return model.Items.OfType<IOrderCompoundCommentItemModel>().ToList();
        }

        public static IReadOnlyList<IOrderCompoundModel> GetAllCompounds(this IOrderEditModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return model.Items.OfType<IOrderCompoundModel>().ToList();
        }

        /// <summary>
        /// The filter here is IOrderComponentModifierModel, so this returns the same items as
        /// GetAllComponentModifiers.
        /// </summary>
        public static IReadOnlyList<IOrderComponentModifierModel> GetAllCompoundModifiers(this IOrderEditModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return model.Items.OfType<IOrderComponentModifierModel>().ToList();
        }

        public static IReadOnlyList<IOrderGroupModifierModel> GetAllGroupModifiers(this IOrderEditModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return model.Items.OfType<IOrderGroupModifierModel>().ToList();
        }

        public static IReadOnlyList<IOrderModifierModel> GetAllModifiers(this IOrderEditModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return model.Items.OfType<IOrderModifierModel>().ToList();
        }

        public static IReadOnlyList<IOrderProductModel> GetAllProducts(this IOrderEditModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return model.Items.OfType<IOrderProductModel>().ToList();
        }

        public static IReadOnlyList<IOrderGuestModel> GetAllGuests(this IOrderEditModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return model.Items.OfType<IOrderGuestModel>().ToList();
        }

        /// <summary>
        /// Its name lacks "All", but it filters the same way and returns every
        /// IOrderTimePayServiceModel in Items.
        /// </summary>
        public static IReadOnlyList<IOrderTimePayServiceModel> GetTimePayServices(this IOrderEditModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return model.Items.OfType<IOrderTimePayServiceModel>().ToList();
        }
    }
}

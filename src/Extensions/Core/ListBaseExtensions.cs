/*
 * Extension methods on IListBase<T> that find one list item by a predicate and then click it or
 * ask whether it is active. Each method throws ArgumentNullException for a null list or filter,
 * and UnexpectedBehaviorException when nothing matches. When only a single match is allowed,
 * SingleOrDefault throws on two or more matches. One Click overload pages back to the start with
 * one button and then forward with another while it searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Exceptions;
namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Core
{
	public static class ListBaseExtensions
	{
		public static void Click<T>(this IListBase<T> listBase, Func<T, bool> filter, IReadOnlyList<T> elements = null, bool allowMultipleItems = true)
		{
			if (listBase == null)
				throw new ArgumentNullException(nameof(listBase));

			if (filter == null)
				throw new ArgumentNullException(nameof(filter));
			
			// A non-null elements list is searched instead of listBase.Items, but the click still
			// goes through listBase.
			var items = elements ?? listBase.Items;
			// With allowMultipleItems true the first match wins; with false, at most one item may
			// match.
			var item = allowMultipleItems ? items.FirstOrDefault(filter) : items.SingleOrDefault(filter);

			if(item == null)
				throw new UnexpectedBehaviorException("Item not found");

			listBase.Click(item);
		}
		
		public static void Click<T>(this IListBase<T> listBase, Func<T, bool> filter, IButton prewButton, IButton nextButton, bool allowMultipleItems = true)
		{
			if (listBase == null)
				throw new ArgumentNullException(nameof(listBase));

			if (filter == null)
				throw new ArgumentNullException(nameof(filter));

			// Steps back until the back button is disabled or hidden, so the search starts from
			// the first page.
			while (prewButton.IsEnabled && prewButton.IsVisible)
			{
				prewButton.Click();
			}
			
			var item = allowMultipleItems ? listBase.Items.FirstOrDefault(filter) : listBase.Items.SingleOrDefault(filter);

			// After each forward click the current Items are searched again, and the loop stops at
			// a match or when the forward button is disabled or hidden. For example, a match on
			// page three costs two forward clicks.
			while (item == null && (nextButton.IsEnabled && nextButton.IsVisible))
			{
				nextButton.Click();
				item = allowMultipleItems ? listBase.Items.FirstOrDefault(filter) : listBase.Items.SingleOrDefault(filter);
			}
			

			if(item == null)
				throw new UnexpectedBehaviorException("Item not found");

			listBase.Click(item);
		}

		public static void Click<T, TItem>(this IListBase<T> listBase, Func<TItem, bool> filter, bool allowMultipleItems = false)
			where TItem : T
		{
			if(listBase == null)
				throw new ArgumentNullException(nameof(listBase));
			
			if(filter == null)
				throw new ArgumentNullException(nameof(filter));

			// OfType keeps only items of subtype TItem before the filter runs. Unlike the other
			// Click overloads, the default here demands a single match.
			var item = allowMultipleItems ? listBase.Items.OfType<TItem>().FirstOrDefault(filter) : listBase.Items.OfType<TItem>().SingleOrDefault(filter);

			if(item == null)
				throw new UnexpectedBehaviorException("Item not found");

			listBase.Click(item);
		}

		public static bool IsElementActive<T>(this IListBase<T> listBase, Func<T, bool> filter, int timeoutInSeconds = 0)
		{
			if(listBase == null)
				throw new ArgumentNullException(nameof(listBase));

			if(filter == null)
				throw new ArgumentNullException(nameof(filter));

			// Always requires at most one match, whatever the caller intends.
			var item = listBase.Items.SingleOrDefault(filter);

			if(item == null)
				throw new UnexpectedBehaviorException("Item not found");

			// A timeout of zero or less uses the overload without a time limit.
			return timeoutInSeconds > 0 ? 
				listBase.IsElementActive(item, TimeSpan.FromSeconds(timeoutInSeconds)) : 
				listBase.IsElementActive(item);
		}
	}
}

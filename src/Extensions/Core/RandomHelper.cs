/*
 * Random helpers that share one Random instance across all calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Core
{
	public static class RandomHelper
	{
		static readonly Random RandomClass = new Random();
		
		internal static string GetRandomStringNumber(int length)
		{
			var result = new StringBuilder();
			for(var i = 0; i < length; i++)
			{
				// Each step appends one digit from 0 to 9, so leading zeros occur, as in "0371"; a
				// length of zero or less gives an empty string.
				result.Append(RandomClass.Next(0, 10));
			}

			return result.ToString();
		}
		
		public static int Next(int minValue, int maxValue)
		{
			// maxValue is exclusive: Next(1, 5) yields 1 to 4.
			return RandomClass.Next(minValue, maxValue);
		}

		public static T Random<T>(this IEnumerable<T> items)
		{
			if(items == null) 
				throw new ArgumentNullException(nameof(items));
			
			var itemList = items as IReadOnlyList<T> ?? items.ToList();
			// An empty sequence gets index 0, and the indexer then throws.
			var index = RandomClass.Next(0, itemList.Count);
			return itemList[index];
		}
	}
}

using System;

namespace SupernovaPlanGenerator.GA
{
	public class Median
	{
		public static double GetMedian(int[] array)
		{
			int count = array.Length;
			// Sorts the caller's array in place. An empty array throws on indexing.
			Array.Sort(array);
			double result = 0;
			// count is even if divisible by 2
			if (count % 2 == 0)
			{
				// calculate average of center values
				int a = array[(count / 2) - 1];
				int b = array[(count / 2)];

				// Example: for {1,2,3,4} this gives (2+3)/2.0 = 2.5.
				result = (a + b) / 2.0;
			}
			else
			{

				result = array[count / 2];
			}
			return result;
		}
	}
}

/*
 * Static helpers that allocate an array of a given length and fill each slot from its index,
 * either through a caller's generator or with the index itself.
 */
using System;
using UnityEngine;

namespace RALVEREL
{
    public class ArrayBuilder
    {
        public static T[] Build<T>(int count, Func<int, T> generateFunc)
        {
            // A negative count throws ArgumentException; a count of zero yields an empty array
            // without calling the generator.
            if (count < 0)
            {
                throw new ArgumentException();
            }

            T[] arr = new T[count];

            for (int i = 0; i < count; i++)
            {
                arr[i] = generateFunc(i);
            }

            return arr;
        }

        public static int[] CrateIndexArray(int count)
        {
            if (count < 0)
            {
                throw new ArgumentException();
            }

            var arr = new int[count];

            for (int i = 0; i < count; i++)
            {
                arr[i] = i;
            }

            return arr;
        }
    }
}

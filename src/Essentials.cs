/*
 * Static array helpers for game setup: element swaps, growing or shrinking an array by one slot,
 * and several in-place random fills and shuffles built on UnityEngine.Random. Each shuffle is the
 * same forward Fisher-Yates loop. Random.Range(int, int) excludes its upper bound, so index i
 * swaps with some slot from i to the end. The methods keep no state and write into arrays the
 * caller allocates, so those arrays must already be long enough.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Essentials : MonoBehaviour
{
    public Text leveltext;

    public static void swapValues(int[] array, int index1, int index2)
    {
        int oldValue = array[index1];
        array[index1] = array[index2];
        array[index2] = oldValue;
    }
    public static void swapValues(Color[] array, int index1, int index2)
    {
        Color oldValue = array[index1];
        array[index1] = array[index2];
        array[index2] = oldValue;
    }

    /// <summary>
    /// Shifts the tail left by one and then shrinks the array. Array.Resize allocates a new array,
    /// which is why arr is passed by ref.
    /// </summary>
    public static void RemoveAt<T>(ref T[] arr, int index)
    {
        for (int i = index; i < arr.Length - 1; i++)
        {
            arr[i] = arr[i + 1];
        }
        System.Array.Resize(ref arr, arr.Length - 1);
    }

    public static void InsertAtEnd<T>(T obj, ref T[] arr)
    {
        System.Array.Resize(ref arr, arr.Length + 1);
        arr[arr.Length - 1] = obj;
    }

    /// <summary>
    /// Each group value 0..numOfGroup-1 first appears exactly minOfGroup times. For example, length
    /// 7 with 3 groups and minimum 2 gives 0,0,1,1,2,2 plus one random group, then everything is
    /// shuffled. numOfGroup*minOfGroup must not exceed array.Length.
    /// </summary>
    public static void genRandomByMinValue(int[] array, int numOfGroup, int minOfGroup)
    {
        int count = 0;
        for (int i = 0; i < numOfGroup; i++)
        {
            for (int j = 0; j < minOfGroup; j++)
            {
                array[count] = i;
                count++;
            }
        }
        for (int i = count; i < array.Length; i++)
        {
            array[i] = Random.Range(0, numOfGroup);
        }
        for (int i = 0; i < array.Length; i++)
        {
            int temp = array[i];
            int randomIndex = Random.Range(i, array.Length);
            array[i] = array[randomIndex];
            array[randomIndex] = temp;
        }
    }

    /// <summary>
    /// Writes returnLength distinct values from 0..maxRange-1, in random order, into the front of
    /// array. returnLength must not exceed maxRange or array.Length.
    /// </summary>
    public static void shuffleSubArray(int[] array, int returnLength, int maxRange)
    {
        int[] lengtharr = new int[maxRange];
        for (int i = 0; i < lengtharr.Length; i++)
        {
            lengtharr[i] = i;
        }
        for (int i = 0; i < lengtharr.Length; i++)
        {
            int temp = lengtharr[i];
            int randomIndex = Random.Range(i, lengtharr.Length);
            lengtharr[i] = lengtharr[randomIndex];
            lengtharr[randomIndex] = temp;
        }
        for (int i = 0; i < returnLength; i++)
        {
            array[i] = lengtharr[i];
        }
    }

    public static void initAndShuffleArray(int[] array)
    {
        for (int i = 0; i < array.Length; i++)
        {
            array[i] = i;
        }
        for (int i = 0; i < array.Length; i++)
        {
            int temp = array[i];
            int randomIndex = Random.Range(i, array.Length);
            array[i] = array[randomIndex];
            array[randomIndex] = temp;
        }
    }
    /// <summary>
    /// Only the first numOfTrue slots are set and the rest keep their old values, so the count of
    /// true entries is exact only when the array starts all false.
    /// </summary>
    public static void initAndShuffleArray(bool[] array, int numOfTrue)
    {
        int randomIndex;
        for (int i = 0; i < numOfTrue; i++)
        {
            array[i] = true;
        }
        for (int i = 0; i < array.Length; i++)
        {
            bool temp = array[i];
            randomIndex = Random.Range(i, array.Length);
            array[i] = array[randomIndex];
            array[randomIndex] = temp;
        }
    }
    public static void shuffleArray<T>(T[] array)
    {
        for (int i = 0; i < array.Length; i++)
        {
            T temp = array[i];
            int randomIndex = Random.Range(i, array.Length);
            array[i] = array[randomIndex];
            array[randomIndex] = temp;
        }
    }

    /// <summary>
    /// Draws from min..max-2 and shifts any value at or above except up by one. With 0, 5, except 2
    /// the results are 0, 1, 3 or 4, so max stays exclusive.
    /// </summary>
    public static int randomIntExcept(int min, int max, int except)
    {
        int result = Random.Range(min, max - 1);
        if (result >= except)
        {
            result += 1;
        }
        return result;
    }
    /// <summary>
    /// Builds a permutation where array[i] is never i. At step i the value i is taken out of the
    /// candidate list for the draw and then put back at the end.
    /// </summary>
    public static void initAndNoOneInOwnPlace(int[] array)
    {
        int rand;
        List<int> list;
        bool addLast;

        for (int i = 0; i < array.Length; i++)
        {
            array[i] = i;
        }
        list = new List<int>(array);
        for (int i = 0; i < array.Length; i++)
        {
            addLast = false;
            if (list.Contains(i))
            {
                list.Remove(i);
                addLast = true;
            }
            rand = Random.Range(0, array.Length - i - 1);
            array[i] = list[rand];
            list.Remove(list[rand]);
            if (addLast)
            {
                list.Add(i);
            }

        }
    }
}

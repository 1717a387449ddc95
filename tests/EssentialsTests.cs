/*
 * Checks the Essentials array and random helpers by properties that hold for every outcome, such
 * as sorted contents, distinct values and counts, with each random test repeated 50 times.
 */
using System.Linq;
using Xunit;

// The engine stand-in's state and random source are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EssentialsTests
{
    static readonly int[] tenValues = Enumerable.Range(0, 10).ToArray();

    [Fact]
    public void ArrayHelpersKeepOrder()
    {
        // Traced: swap 0 and 3 gives {3,1,2,0}, removing index 1 gives {3,2,0}, and appending 7
        // gives {3,2,0,7}.
        int[] array = { 0, 1, 2, 3 };
        Essentials.swapValues(array, 0, 3);
        Essentials.RemoveAt(ref array, 1);
        Essentials.InsertAtEnd(7, ref array);
        Assert.Equal(new[] { 3, 2, 0, 7 }, array);
    }

    [Fact]
    public void ShufflesKeepEveryValueOnce()
    {
        for (int run = 0; run < 50; run++)
        {
            int[] shuffled = new int[10];
            Essentials.initAndShuffleArray(shuffled);
            Assert.Equal(tenValues, shuffled.OrderBy(v => v));
            int[] copy = (int[])tenValues.Clone();
            Essentials.shuffleArray(copy);
            Assert.Equal(tenValues, copy.OrderBy(v => v));
            int[] sub = new int[6];
            Essentials.shuffleSubArray(sub, 4, 5);
            // Only the first 4 slots are checked: they must hold distinct values below 5.
            Assert.Equal(4, sub.Take(4).Distinct().Count(v => v < 5));
            bool[] flags = new bool[8];
            Essentials.initAndShuffleArray(flags, 3);
            Assert.Equal(3, flags.Count(f => f));
        }
    }

    [Fact]
    public void GenRandomByMinValueGivesEachGroupItsMinimum()
    {
        for (int run = 0; run < 50; run++)
        {
            int[] array = new int[9];
            // 9 slots, 3 groups, minimum 2: every value is 0 to 2 and each appears at least twice,
            // so 6 slots are fixed and 3 are free.
            Essentials.genRandomByMinValue(array, 3, 2);
            Assert.All(array, v => Assert.InRange(v, 0, 2));
            Assert.All(Enumerable.Range(0, 3), g => Assert.True(array.Count(v => v == g) >= 2));
        }
    }

    [Fact]
    public void RandomIntExceptSkipsExceptWithinRange()
    {
        // Over 400 draws from 0 to 4, every value except 2 is expected to appear; missing one has
        // a chance of about (3/4)^400.
        int[] drawn = Enumerable.Range(0, 400).Select(_ => Essentials.randomIntExcept(0, 5, 2)).Distinct().OrderBy(v => v).ToArray();
        Assert.Equal(new[] { 0, 1, 3, 4 }, drawn);
    }

    [Fact]
    public void InitAndNoOneInOwnPlaceLeavesNoValueInItsPlace()
    {
        // Length 1 is skipped, since a single value can only sit in its own place.
        for (int length = 2; length < 9; length++)
        {
            for (int run = 0; run < 50; run++)
            {
                int[] array = new int[length];
                Essentials.initAndNoOneInOwnPlace(array);
                Assert.Equal(Enumerable.Range(0, length), array.OrderBy(v => v));
                Assert.All(Enumerable.Range(0, length), i => Assert.NotEqual(i, array[i]));
            }
        }
    }
}

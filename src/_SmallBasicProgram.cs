/// <summary>
/// Fills a 42-element array with the ascending multiples of 3, prints it, reads a number from the
/// text window and locates it by binary search. Every field is static and shared: _Main fills array
/// and length, then calls findindex, which reads them and leaves its result in found and mid for
/// _Main to report. findindex needs array and length set before it is called. The search is run
/// once per element, and each run starts from the same reset state.
/// </summary>
internal sealed class _SmallBasicProgram
{
    private static Microsoft.SmallBasic.Library.Primitive temp;
    private static Microsoft.SmallBasic.Library.Primitive i;
    private static Microsoft.SmallBasic.Library.Primitive array;
    private static Microsoft.SmallBasic.Library.Primitive search;
    private static Microsoft.SmallBasic.Library.Primitive length;
    private static Microsoft.SmallBasic.Library.Primitive low;
    private static Microsoft.SmallBasic.Library.Primitive high;
    /// <summary>
    /// Holds "" after a search that misses and "True" after a hit; both of _Main's final messages
    /// test it.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive found;
    /// <summary>
    /// After a hit, holds the 1-based position where the search value matched, which _Main prints.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive mid;
    internal static void _Main()
    {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        Microsoft.SmallBasic.Library.TextWindow.ForegroundColor = (Microsoft.SmallBasic.Library.Primitive)"cyan";
        // With temp starting at 0 and growing by 3 after each store, element i gets 3 * i, so
        // Array[1] = 3 and Array[42] = 126; this ascending order is what the binary search relies
        // on.
        temp = (Microsoft.SmallBasic.Library.Primitive)0d;
        i = (Microsoft.SmallBasic.Library.Primitive)1d;
        while (true)
        {
            if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= (Microsoft.SmallBasic.Library.Primitive)42d)))
            {
                break;
            }
            array = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(temp + (Microsoft.SmallBasic.Library.Primitive)3d, array, i);
            Microsoft.SmallBasic.Library.TextWindow.WriteLine((Microsoft.SmallBasic.Library.Primitive)"  Array[" + i + (Microsoft.SmallBasic.Library.Primitive)"] = " + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(array, i));
            temp += (Microsoft.SmallBasic.Library.Primitive)3d;
            i += (Microsoft.SmallBasic.Library.Primitive)1d;
        }
        Microsoft.SmallBasic.Library.TextWindow.WriteLine((Microsoft.SmallBasic.Library.Primitive)"");
        Microsoft.SmallBasic.Library.TextWindow.Write((Microsoft.SmallBasic.Library.Primitive)"Insert number to search : ");
        search = Microsoft.SmallBasic.Library.TextWindow.Read();
        // Counts the stored items, which is 42 here, and findindex takes this as its upper bound.
        length = Microsoft.SmallBasic.Library.Array.GetItemCount(array);
        i = (Microsoft.SmallBasic.Library.Primitive)1d;
        while (true)
        {
            if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= length)))
            {
                break;
            }
            // Each call resets low, high and found, so the repeats give the same result; only the
            // state left by the last call is reported.
            findindex();
            i += (Microsoft.SmallBasic.Library.Primitive)1d;
        }
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((found != (Microsoft.SmallBasic.Library.Primitive)"True")))
        {
            Microsoft.SmallBasic.Library.TextWindow.WriteLine((search + (Microsoft.SmallBasic.Library.Primitive)" has not been found"));
        }
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(found))
        {
            Microsoft.SmallBasic.Library.TextWindow.WriteLine((search + (Microsoft.SmallBasic.Library.Primitive)" has been found at array[" + mid + (Microsoft.SmallBasic.Library.Primitive)"]"));
        }
        Microsoft.SmallBasic.Library.TextWindow.WriteLine((Microsoft.SmallBasic.Library.Primitive)"");
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }

    internal static void findindex()
    {
        low = (Microsoft.SmallBasic.Library.Primitive)1d;
        // Takes the bound from length, so length must already be set.
        high = length;
        found = (Microsoft.SmallBasic.Library.Primitive)"";
        while (true)
        {
            if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((low <= high)))
            {
                break;
            }
            // Rounds the midpoint to a whole position. On the first step, (1 + 42) / 2 = 21.5, rounded to
            // 22, which compares against Array[22] = 66.
            mid = Microsoft.SmallBasic.Library.Math.Round(((low + high) / (Microsoft.SmallBasic.Library.Primitive)2d));
            // A smaller value can only lie left of mid, so the upper bound drops below it.
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((search < Microsoft.SmallBasic.Library.Primitive.GetArrayValue(array, mid))))
            {
                high = (mid - (Microsoft.SmallBasic.Library.Primitive)1d);
            }
            else
            {
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((search > Microsoft.SmallBasic.Library.Primitive.GetArrayValue(array, mid))))
                {
                    low = (mid + (Microsoft.SmallBasic.Library.Primitive)1d);
                }
                else
                {
                    // Reached when the value is neither smaller nor larger. For search = 9, the
                    // probes are 22 (66), 11 (33), 6 (18) and 3 (9), giving a match at 3.
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((search == Microsoft.SmallBasic.Library.Primitive.GetArrayValue(array, mid))))
                    {
                        found = (Microsoft.SmallBasic.Library.Primitive)"True";
                        // Pushing low past high ends the loop at once, while mid keeps the matched
                        // position.
                        low = (high + (Microsoft.SmallBasic.Library.Primitive)1d);
                    }
                }
            }
        }
    }
}

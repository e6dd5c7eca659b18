/*
 * Runs a body for every item of a sequence with a bounded number of workers. A load-balancing
 * partitioner splits the sequence into degreeOfParallelism partitions, and one task drains each
 * partition in order. With the default of 3, at most three bodies run at once. The returned task
 * completes when every partition is done and carries any exceptions.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    internal static class EnumerableExtensions
    {
        public static Task ForEachAsync<T>(this IEnumerable<T> source, Action<T> body, int degreeOfParallelism = 3)
        {
            return ForEachAsync(source, x => Task.Run(() => body(x)), degreeOfParallelism);
        }

        public static Task ForEachAsync<T>(this IEnumerable<T> source, Func<T, Task> body, int degreeOfParallelism = 3)
        {
            var partitioner = Partitioner.Create(source);

            return Task.WhenAll(
                from partition in partitioner.GetPartitions(degreeOfParallelism)
                select Task.Run(async () =>
                {
                    using (partition)
                    {
                        while (partition.MoveNext())
                        {
                            // A body that throws ends its own partition, while the other
                            // partitions keep going and WhenAll reports the error.
                            await body(partition.Current);
                        }
                    }
                }));
        }
    }
}

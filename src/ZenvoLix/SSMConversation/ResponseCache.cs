/*
 * Keeps the latest reply for each command name, with a lifetime in milliseconds. A lookup hits
 * only when the entry under that name has not expired and its stored full command equals the
 * requested one.
 */
using System;
using System.Collections.Generic;

namespace ZenvoLix.SSMConversation
{
    internal class CachedResponse
    {
        public readonly Command FullCommand;
        public readonly ConverseResult ConvRes;

        public readonly int LifeTimeMs;
        private readonly int CreateTimeTick;

        /// <summary>
        /// A lifetime of zero or less never expires. Otherwise the age is a TickCount difference,
        /// e.g. created at 1000 with a lifetime of 5000, it is expired at 6001.
        /// </summary>
        public bool IsExpired =>
            LifeTimeMs > 0 && Environment.TickCount - CreateTimeTick > LifeTimeMs;

        public CachedResponse(Command fullCommand, ConverseResult convRes, int lifeTimeMs)
        {
            FullCommand = fullCommand;
            ConvRes = convRes;
            LifeTimeMs = lifeTimeMs;
            CreateTimeTick = Environment.TickCount;
        }
    }

    internal class ResponseCache
    {
        // cmd to cache-item
        private readonly Dictionary<string, CachedResponse> Dict =
            new Dictionary<string, CachedResponse>();

        public ConverseResult? Get(Command command)
        {
            if (!Dict.ContainsKey(command.Cmd))
            {
                return null;
            }
            else
            {
                var prevRes = Dict[command.Cmd];
                // An entry with the same name but different arguments counts as a miss, and the
                // entry stays in place.
                if (!prevRes.IsExpired && command.Eq(prevRes.FullCommand))
                {
                    return prevRes.ConvRes;
                }
                return null;
            }
        }

        /// <summary>
        /// To put <paramref name="convRes"/> in cache.
        /// A response is always put in cache even if it is a timeout.
        /// </summary>
        public void Put(Command command, ConverseResult convRes, int lifeTimeMs)
        {
            // Overwrites any earlier entry under the same name, whatever its arguments.
            Dict[command.Cmd] = new CachedResponse(command, convRes, lifeTimeMs);
        }

        public void Clear()
        {
            Dict.Clear();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenvoLix.SSMConversation
{
    /// <summary>
    /// Collects useful stats about what the underlying communication looks like,
    /// relevant for underlying library users.
    /// </summary>
    public class CommunicationStats
    {
        private const int _RespTimeBins = 19; // 50ms bins up to 900, then "other"
        private const int _RespTimeBinSize = 50; // ms
        private const int _RetryMax = 3; // 0 retries through 3, then "other"

        private readonly int[]
            _RespTimeCounts = new int[_RespTimeBins]; // response times in ms of connection cycles

        private readonly int[] _RetryCounts = new int[_RetryMax + 2]; // number of retries and then a failure bin

        public event EventHandler UpdateEvent;

        public IEnumerable<int> Stat_RespTimeCounts => _RespTimeCounts;

        public IEnumerable<string> Stat_RespTimeBins =>
            Enumerable.Range(1, _RespTimeBins - 1).Select(i => (i * _RespTimeBinSize).ToString())
                .Concat(new[] {"Other"}).ToArray();

        public IEnumerable<int> Stat_RetryCounts => _RetryCounts;

        public IEnumerable<string> Stat_RetryBins =>
            Enumerable.Range(0, _RetryMax + 1).Select(i => i.ToString()).Concat(new[] {"Failed"}).ToArray();

        public void AddData(uint responseTimeMs, uint retryCount, bool communicationError)
        {
            var respCountIndex = (int) responseTimeMs / _RespTimeBinSize;
            respCountIndex = Math.Min(_RespTimeBins - 1, respCountIndex);
            _RespTimeCounts[respCountIndex]++;

            var retryCountIndex = Math.Min(_RetryMax, (int) retryCount);
            var retryBinIndex = communicationError ? _RetryMax + 1 : retryCountIndex;
            _RetryCounts[retryBinIndex]++;

            UpdateEvent?.Invoke(this, null);
        }

        public void ClearData()
        {
            Array.Clear(_RespTimeCounts, 0, _RespTimeCounts.Length);
            Array.Clear(_RetryCounts, 0, _RetryCounts.Length);

            UpdateEvent?.Invoke(this, null);
        }
    }
}

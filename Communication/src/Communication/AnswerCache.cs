using System;
using System.Collections.Generic;
using System.Linq;
using Rennetor.NData;

namespace Rennetor.Communication {
    /// <summary>
    /// Shared map from message text to its CommandAnswer, with hit counters reported by ToString.
    /// </summary>
    public class AnswerCache {
        private static AnswerCache instance;

        /** Limit for total byte count of messages, when exceeded all messages are removed. */
        private static int MAX_BYTES = 2 * 1000 * 1000;  // 2.0MB

        private readonly object SyncLock = new object();
        private IDictionary<string, CommandAnswer> answerMap = new Dictionary<string, CommandAnswer>(); // Map<String, CommandAnswer>
        private int nBytes;
        private int nGet;
        private int nGetFound;

        public static AnswerCache GetInstance() {
            if (instance == null) {
                instance = new AnswerCache();
            }
            return instance;
        }

        /**
         * Get the answer corresponding to the message.
         * 
         * @param message
         *          message from Framework.
         * @return  cached CommandAnswer or null if no answer exists.
         */
        public CommandAnswer Get(String message) {
            lock (SyncLock) {
                nGet++;
                CommandAnswer answer;
                if (answerMap.TryGetValue(message, out answer)) {
                    nGetFound++;
                    return answer;
                }
                return null;
            }
        }

        /** Add a message - answer pair to the cache. */
        public void Add(String message, CommandAnswer answer) {
            lock (SyncLock) {
                if (answerMap.ContainsKey(message)) {
                    // Subtracting the old length first means re-adding the same message leaves
                    // nBytes unchanged.
                    nBytes -= message.Length;
                }

                answerMap[message] = answer;
                // Size counts message characters only, not answers, so many short messages with
                // large answers never reach the limit.
                nBytes += message.Length;

                // Remove all entries if cache size is getting too large.
                if (nBytes > MAX_BYTES) {
                    // Past the limit the whole cache is dropped, including the entry just added,
                    // not only the oldest entries.
                    answerMap.Clear();
                    nBytes = 0;
                }
            }
        }

        /** Return String describing the size of the cache. */
        public override String ToString() {
            lock (SyncLock) {
                return answerMap.Count
                        + " answers, " + nBytes + " message bytes, "
                        + nGetFound + "/" + nGet + " hits";
            }

        }
    }
}

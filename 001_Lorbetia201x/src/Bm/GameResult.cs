/*
 * Holds the outcome of one play: whether it succeeded, the score against its maximum, and an open
 * map of named extra values.
 */
using System.Collections.Generic;

namespace Lorbetia._201x.Bm
{
    class GameResult
    {
        public bool Succeeded { get; protected set; }
        public int Score { get; protected set; }
        public int ScoreMax { get; protected set; }

        Dictionary<string, double> detail;
        /// <summary>
        /// Exposes the live dictionary, so callers add entries to it directly.
        /// </summary>
        public IDictionary<string, double> ResultDetail
        {
            get { return this.detail; }
        }

        public GameResult(bool succeeded, int score, int scoreMax)
        {
            this.Succeeded = succeeded;
            this.Score = score;
            this.ScoreMax = scoreMax;
            this.detail = new Dictionary<string, double>();
        }
    }
}

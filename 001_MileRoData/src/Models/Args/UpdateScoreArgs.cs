/*
 * Score update request: user, old and new score as text, and when it changed.
 */
namespace MileRo.Data.Models.Args
{
    using System;

    public class UpdateScoreArgs : BaseArgs
    {
        public string UserId { get; set; }
        public string OldScore { get; set; }
        public string NewScore { get; set; }
        public DateTime UpdatedAt { get; set; }
    }
}

using System;

namespace Darklands.Common
{
    /// <summary>
    /// Arguments used when the current subprogram has ended and
    /// we need to announce the subprogram that is to follow.
    /// </summary>
    public class SubprogramFinishedEventArgs:System.EventArgs
    {
        public Subprograms SubprogramToChangeTo { get; set; }

        /// <summary>
        /// Raised when a subprogram ends, naming the subprogram the caller should switch to next.
        /// </summary>
        public SubprogramFinishedEventArgs(
            Subprograms subprogramToChangeTo)
        {
            this.SubprogramToChangeTo = subprogramToChangeTo;
        }
    }

    
}

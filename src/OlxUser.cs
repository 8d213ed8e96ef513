/*
 * Wraps a single OlxUserData under a property named data; a new instance leaves data null until
 * assigned.
 */
namespace Obsalin
{
    public class OlxUser
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private OlxUserData userData;

        public OlxUserData data
        {
            get
            {
                return userData;
            }

            set
            {
                userData = value;
            }
        }
    }
}

/*
 * Holds a single public flag for turning off an inactivity check.
 */
namespace zaltanix.kernel
{
    public class RestartManager
    {
        public bool isInactivityCheckDisabled;
    }
}

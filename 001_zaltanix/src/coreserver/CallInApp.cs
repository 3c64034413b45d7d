namespace zaltanix.coreserver.calls.inapp
{
    /// <summary>
    /// Reports a paid store purchase. result is 1 on success and 2 on error.
    /// </summary>
    public class CallInApp : CallBase
    {
        public string sku;
        public int result;
    }
}

using System;
using GameServerStandIn;
using Newtonsoft.Json;

namespace zaltanix.coreserver.calls
{
    /// <summary>
    /// A call to the game server, named after its class and carrying its public fields. On ResultOK the
    /// call applies its answer and onSuccess runs; any other code is kept in errorCode and onError runs.
    /// </summary>
    public abstract class CallBase
    {
        public int errorCode = ErrorCodes.None;

        public void Call(Action<CallBase> onSuccess, Action<CallBase> onError)
        {
            int result = GameServer.Send(GetType().Name, JsonConvert.SerializeObject(this));
            if (result == ErrorCodes.ResultOK)
            {
                OnResultOK();
                onSuccess(this);
            }
            else
            {
                errorCode = result;
                onError(this);
            }
        }

        protected virtual void OnResultOK()
        {
        }
    }
}

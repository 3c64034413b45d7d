using System;
using StoreStandIn;
using Zenject;
using zaltanix.corebase.user;
using zaltanix.coreserver.calls;
using zaltanix.coreserver.calls.inapp;

namespace zaltanix.inapp
{
    public class InAppSystem
    {
        [Inject]
        private DiContainer _zenject;
        [Inject(Id = "localplayer")]
        private UserModel _userModel;

        /// <summary>
        /// Buys the offer in the store, then reports it to the server and grants its resources to the
        /// local player. onFinished gets the call with result 1 on success and 2 on error.
        /// </summary>
        public void Purchase(InAppStaticModel inApp, string context, Action<CallInApp> onFinished)
        {
            var call = _zenject.Resolve<CallInApp>();
            call.sku = inApp.sku;

            if (!Store.Purchase(inApp.sku))
            {
                call.result = 2;
                onFinished(call);
                return;
            }

            call.Call(
            (CallBase callObject) =>
            {
                for (int i = 0; i < inApp.resource_types.Length; i++)
                {
                    _userModel.AddResource(inApp.GetResourceType(i), inApp.GetResourceAmount(i));
                }
                call.result = 1;
                onFinished(call);
            },
            (CallBase callObject) =>
            {
                call.result = 2;
                onFinished(call);
            });
        }
    }
}

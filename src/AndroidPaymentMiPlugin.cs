/*
 * Xiaomi billing: as MM billing (pay sends the item index to the Java invoker, and its answer
 * comes back to the caller's callback as (state, message), where state 0 means paid), through the
 * Mi invoker.
 */

/// <summary>
/// android支付插件(小米)
/// </summary>
public class AndroidPaymentMiPlugin : AndroidPaymentMmBillingPlugin
{
    protected override string pkgName { get { return "com.ty.fishing.android.allv3.invoke.MethodInvokerMi"; } }
}

/*
 * A MonoBehaviour component with one member: a public logging flag, off by default.
 */
using UnityEngine;
using Unibill;
using Unibill.Impl;
using UnibillSupport;
using UnibillPurchase = Unibill.Impl.Purchase;
using Prime31;

public class FuseSDK_Unibill_Android : MonoBehaviour
{
    // sending to server logic
    public bool logging = false;
}

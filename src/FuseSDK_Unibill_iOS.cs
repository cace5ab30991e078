/*
 * A MonoBehaviour component whose only member is a public logging flag, off by default.
 */
using UnityEngine;
using Unibill;
using Unibill.Impl;
using UnibillSupport;
using UnibillPurchase = Unibill.Impl.Purchase;
using UnityEngine.SocialPlatforms;

public class FuseSDK_Unibill_iOS : MonoBehaviour
{
    // sending to server logic
    public bool logging = false;
}

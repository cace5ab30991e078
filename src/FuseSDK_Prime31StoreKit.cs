using UnityEngine;
using Prime31;

/// <summary>
/// Holds only a logging flag; the class has no purchase handling of its own.
/// </summary>
public class FuseSDK_Prime31StoreKit : MonoBehaviour
{
    // sending to server logic
    public bool logging = false;
}

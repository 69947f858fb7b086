// Stands in for the iOS StoreKit plugin's components (StoreKitManager, StoreKitBinding, IOSPaymentManager): empty, as nothing off device buys through them.
using UnityEngine;

public class StoreKitManager : MonoBehaviour
{
}

public class StoreKitBinding : MonoBehaviour
{
}

public class IOSPaymentManager : MonoBehaviour
{
}

/*
 * Ticket calls AddCurrency with 1000 on the PurchasableCurrencyManager instance.
 */
using UnityEngine;

public class DebugButtomContents : MonoBehaviour
{

    public void Ticket()
    {
        PurchasableCurrencyManager.instance.AddCurrency(1000);
    }

}

// Stands in for the publisher's billing (UPayment and its pay SDK): no real money can be taken here, so every real-money charge answers unpaid, unless a test has set TestAnswersPaid.
using System;
using UnityEngine;

public class UPayment
{
    public static UPayment Instance = new UPayment();

    /// <summary>
    /// Set only by a test's own code: the billing then answers paid. Nothing in the game, its start,
    /// its settings or its data sets it.
    /// </summary>
    public static bool TestAnswersPaid;

    public UPaySDK paySDK = new UPaySDK();
}

public class UPaySDK
{
    /// <summary>
    /// Charges a real-money price; the callback says whether it was paid.
    /// </summary>
    public void pay(int priceInRMB, Action<bool> callback)
    {
        bool paid = UPayment.TestAnswersPaid;
        Debug.Log("UPayment charge " + priceInRMB + ": " + (paid ? "paid" : "unpaid"));
        callback(paid);
    }

    public void exitGame()
    {
        Application.Quit();
    }
}
